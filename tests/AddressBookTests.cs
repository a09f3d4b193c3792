/*
 * Exercises the two address book windows: addressBookOutlook, opened from SendMessage, and
 * addressBookdbe, opened from sendForm. openOutlookBook and openDatabaseBook click the form's
 * address book button, wait until the service list holds its known count, then switch location.
 * The tests then select rows, press add, and check both the destination text and what the service
 * received. withDatabase builds a temporary SQLite database from example.sql and writes a
 * Config.naz that points at it. The database tests and the loadDBs test run inside it, and the
 * user's own file is restored afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonFiles;
using DesktopSMS;
using Mono.Data.Sqlite;
using Xunit;

public class AddressBookTests
{
    /// <summary>
    /// isIndv picks which list is watched: 1 means contacts and any other value means groups.
    /// location is an index into cboLocation; the tests use 0, 1 and 2.
    /// </summary>
    private static addressBookOutlook openOutlookBook(SendMessage form, int location)
    {
        Ui.Call(form, "btnAddressBook_Click", null, null);
        // The book is read from the form's addressBookOutlook field, so the click must have
        // created it before this line.
        addressBookOutlook book = form.addressBookOutlook;
        // The service book loads first, in the background; a later location replaces it.
        ListView service = Ui.Get<ListView>(book, form.isIndv == 1 ? "lstContacts" : "lstGroups");
        // Waiting for the full service list (3 contacts or 2 groups) before switching means the
        // rows seen afterwards come from the chosen location, not from a late service load.
        Ui.WaitFor(() => service.Items.Count == (form.isIndv == 1 ? 3 : 2));
        Ui.Get<ComboBox>(book, "cboLocation").SelectedIndex = location;
        return book;
    }

    [Fact]
    public void OutlookContactIsAddedAndSentTo()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend(false);
            addressBookOutlook book = openOutlookBook(form, 1);
            ListView contacts = Ui.Get<ListView>(book, "lstContacts");
            // Mo has a mobile number and no e-mail address.
            foreach (ListViewItem item in contacts.Items.Cast<ListViewItem>().Where(i => i.Text == "Olive" || i.Text == "Mo"))
                item.Selected = true;
            Ui.Call(book, "btnAdd_Click", null, null);
            // Each contact is written as first and last name with its number in brackets, and
            // entries are joined by semicolons with no space.
            Assert.Equal("Mo Bile(07700900103);Olive Green(07700900101)", form.txtDest.Text);

            // Reopening the book at location 2 appends to the destinations already in txtDest
            // instead of replacing them.
            book = openOutlookBook(form, 2);
            Ui.Get<ListView>(book, "lstContacts").Items.Cast<ListViewItem>().Single(i => i.Text == "Sue").Selected = true;
            Ui.Call(book, "btnAdd_Click", null, null);
            Assert.Equal("Mo Bile(07700900103);Olive Green(07700900101);Sue Gest(07700900201)", form.txtDest.Text);
            // All three numbers, from both locations, reach the service.
            Assert.Equal(new[] { "07700900101 Success", "07700900103 Success", "07700900201 Success" }, Stub.Sent(Stub.SendAdvanced(form, "To contacts", 3)));
        });
    }

    [Fact]
    public void OutlookGroupGoesToItsMembersAndServiceGroupAsAGroup()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend(true);
            addressBookOutlook book = openOutlookBook(form, 1);
            Ui.Get<ListView>(book, "lstGroups").Items.Cast<ListViewItem>().Single(i => i.Text == "Family").Selected = true;
            // Family is taken from location 1 and Team from the service list at location 0, so one
            // destination box mixes group sources.
            Ui.Call(book, "btnAdd_Click", null, null);

            book = openOutlookBook(form, 0);
            ListView groups = Ui.Get<ListView>(book, "lstGroups");
            groups.Items.Cast<ListViewItem>().Single(i => i.Text == "Team").Selected = true;
            Ui.Call(book, "btnAdd_Click", null, null);

            // By e-mail, Family also reaches Nia, who is in the global address list without a mobile number.
            book = openOutlookBook(form, 1);
            Ui.Get<RadioButton>(book, "rdEmail").Checked = true;
            Ui.Get<ListView>(book, "lstGroups").Items.Cast<ListViewItem>().Single(i => i.Text == "Family").Selected = true;
            Ui.Call(book, "btnAdd_Click", null, null);
            // Each group is written as its name plus a channel tag, (SMS) or (Email) as chosen by
            // rdEmail, so the same group can appear twice.
            Assert.Equal("Family(SMS);Team(SMS);Family(Email)", form.txtDest.Text);

            // A space typed after a separator changes nothing.
            form.txtDest.Text = "Family(SMS); Team(SMS); Family(Email)";
            string reference = Stub.SendAdvanced(form, "To two groups", 7);
            // The seven results combine Family's numbers, Team's service members and Family's
            // e-mail addresses.
            Assert.Equal(new[] { "07700900001 Success", "07700900002 Success", "07700900101 Success", "07700900301 Success",
                "gail@example.com Success", "nia@example.com Success", "olive@example.com Success" }, Stub.Sent(reference));
        });
    }

    /// <summary>
    /// Shared by withDatabase and the loadDBs test, which rewrites and deletes it while
    /// withDatabase still holds the backup to restore.
    /// </summary>
    private static readonly string configFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Config.naz";

    /// <summary>
    /// Runs body with a Config.naz naming a SQLite file of the contacts in stubs/ADODB/example.sql, as one database of
    /// individuals and one of groups; the user's own Config.naz is put back afterwards.
    /// </summary>
    private static void withDatabase(Action body)
    {
        // A fresh GUID name per run keeps runs from sharing or reusing a database file.
        string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
        {
            connection.Open();
            // The whole script is read from the test's output folder and run as one command;
            // disposing the connection afterwards releases the file.
            new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.sql")), connection).ExecuteNonQuery();
        }
        // Every connection string and query is encrypted with the same key before it goes into the
        // file; the loadDBs test expects them back as plain text.
        Func<string, string> e = text => encryption.EncryptString(text, "DECRYPTION_KEY_PLACEHOLDER");
        // A null backup means no Config.naz existed, so the finally block deletes the file instead
        // of rewriting it.
        string backup = File.Exists(configFile) ? File.ReadAllText(configFile) : null;
        // Both entries use the same database. Office has an empty groupquery. Office Teams lists
        // distinct teams and has a groupquery that fetches people.
        File.WriteAllText(configFile, "<?xml version=\"1.0\"?><databases>"
            + "<database><name>Office</name><connectionstring>" + e("Data Source=" + database) + "</connectionstring><query>" + e("SELECT first, last, phone, email FROM people")
            + "</query><groupquery></groupquery></database>"
            + "<database><name>Office Teams</name><connectionstring>" + e("Data Source=" + database) + "</connectionstring><query>" + e("SELECT DISTINCT team FROM people")
            + "</query><groupquery>" + e("SELECT first, last, phone, email FROM people WHERE team") + "</groupquery></database></databases>");
        try
        {
            body();
        }
        finally
        {
            // Restoring in finally puts the user's config back even when the body throws or fails
            // an assertion.
            if (backup == null) File.Delete(configFile); else File.WriteAllText(configFile, backup);
        }
    }

    [Fact]
    public void LoadDBsDecryptsEachDatabaseAndIsNullWithoutConfig()
    {
        withDatabase(() =>
        {
            // Each entry is a string array: index 0 is the name, 2 is the decrypted query, and 4
            // is "Group" only when the groupquery is non-empty.
            ArrayList dbs = addressBookdbe.loadDBs();
            Assert.Equal(new[] { "Office", "Office Teams" }, dbs.Cast<string[]>().Select(d => d[0]));
            Assert.Equal("SELECT first, last, phone, email FROM people", ((string[])dbs[0])[2]);
            Assert.Equal(new[] { "", "Group" }, dbs.Cast<string[]>().Select(d => d[4]));
            // Without a groupquery element a database is one of individuals.
            File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("<groupquery></groupquery>", ""));
            // Removing the empty element gives the same flags, so an empty and a missing
            // groupquery are treated alike.
            Assert.Equal(new[] { "", "Group" }, addressBookdbe.loadDBs().Cast<string[]>().Select(d => d[4]));
            File.Delete(configFile);
            // With no config file, loadDBs returns null rather than an empty list.
            Assert.Null(addressBookdbe.loadDBs());
        });
    }

    private static addressBookdbe openDatabaseBook(sendForm form, string location)
    {
        // The book is taken as the window the click opens, not read from a field on the form.
        addressBookdbe book = Ui.Opened<addressBookdbe>(() => Ui.Call(form, "btnAddressBook_Click", null, null));
        // The service book loads first, in the background; the database's list replaces it.
        ListView service = Ui.Get<ListView>(book, form.isIndv == 1 ? "lstContacts" : "lstGroups");
        Ui.WaitFor(() => service.Items.Count == (form.isIndv == 1 ? 3 : 2));
        ComboBox locations = Ui.Get<ComboBox>(book, "cboLocation");
        // Only one of the two configured databases is offered: Office to an individuals form and
        // Office Teams to a groups form, each after the service book.
        Assert.Equal(new[] { "jalnelia Address Book", location }, locations.Items.Cast<string>());
        locations.SelectedItem = location;
        return book;
    }

    private static sendForm openSendForm(bool groups)
    {
        sendForm form = Ui.Opened<sendForm>(() => new MainController().loadResults("00", Ui.User, Ui.Password, false));
        // The radio choice sets the mode that decides which list the book shows and which database
        // it offers.
        Ui.Get<RadioButton>(form, groups ? "rdoGroups" : "rdoIndv").Checked = true;
        return form;
    }

    [Fact]
    public void DatabaseContactIsFoundByTypingAndAdded()
    {
        withDatabase(() => Ui.Run(() =>
        {
            sendForm form = openSendForm(false);
            addressBookdbe book = openDatabaseBook(form, "Office");
            ListView contacts = Ui.Get<ListView>(book, "lstContacts");
            // Both the service book and the database have three contacts, so seeing June first is
            // what shows the database list has replaced the service one.
            Ui.WaitFor(() => contacts.Items.Count == 3 && contacts.Items[0].Text == "June");
            TextBox name = Ui.Get<TextBox>(book, "txtTypeName");
            name.Text = "ja";
            Ui.Call(book, "txtTypeName_KeyUp", null, new KeyEventArgs(Keys.A));
            // Typing "ja" selects Jack but not June, so the match is a prefix match that ignores
            // case.
            Assert.Equal(new[] { "Jack" }, contacts.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            Ui.Call(book, "btnTo_Click", null, null);
            form.txtDest.Text = "07700900001";
            Ui.Call(book, "btnAdd_Click", null, null);
            // Text typed into txtDest before adding is kept, and the contact is appended after a
            // semicolon.
            Assert.Equal("07700900001;Jack Frost(07700900402)", form.txtDest.Text);
        }));
    }

    [Fact]
    public void DatabaseGroupIsSentToEachMember()
    {
        withDatabase(() => Ui.Run(() =>
        {
            sendForm form = openSendForm(true);
            addressBookdbe book = openDatabaseBook(form, "Office Teams");
            ListView groups = Ui.Get<ListView>(book, "lstGroups");
            Ui.WaitFor(() => groups.Items.Count == 2 && groups.Items[0].Text == "Night");
            groups.Items.Cast<ListViewItem>().Single(i => i.Text == "Night").Selected = true;
            Ui.Call(book, "btnTo_Click", null, null);
            Ui.Call(book, "btnAdd_Click", null, null);
            // Here the group entry ends with a trailing semicolon.
            Assert.Equal("Night(SMS);", form.txtDest.Text);

            string reference = Stub.SendAdvanced(form, "To a database group", 2);
            // The database group expands to the numbers of its two members.
            Assert.Equal(new[] { "07700900401 Success", "07700900402 Success" }, Stub.Sent(reference));
        }));
    }
}
