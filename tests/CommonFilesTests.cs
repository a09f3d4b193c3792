/*
 * Drives the CommonFiles program against the service stub: sign-in, start-up with a remembered
 * sign-in, the help menu, basic and advanced sending, fixed messages, the part counter, message
 * files, the balance and the service address book. Most tests run inside Ui.Run. They call the
 * forms' private handlers by name through Ui.Call and read controls through Ui.Get. The assembly
 * attribute turns off parallel test runs, because these tests share the stored sign-in settings
 * and the open forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonFiles;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommonFilesTests
{
    [Fact]
    public void SignInRefusesWrongPasswordAndOpensSendWindowOnRightOne()
    {
        Ui.Run(() =>
        {
            login form = new login();
            form.Show();
            Ui.Get<TextBox>(form, "txtUsername").Text = Ui.User;
            Ui.Get<TextBox>(form, "txtPassword").Text = "wrong";
            // A wrong password shows the service's message and leaves the login window open.
            Ui.Call(form, "btnLogin_Click", null, null);
            Ui.WaitForMessage("Invalid username or password.");
            Assert.True(form.Visible);

            Ui.Get<TextBox>(form, "txtPassword").Text = Ui.Password;
            Ui.Get<CheckBox>(form, "chkRemember").Checked = true;
            // With Remember ticked, a good sign-in hides the login window, shows SendMessage, and
            // stores the password and "True", which a fresh main then reads back.
            Ui.Call(form, "btnLogin_Click", null, null);
            Assert.False(form.Visible);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is SendMessage && f.Visible);
            Assert.Equal(Ui.Password, new main().getPassword());
            Assert.Equal("True", new main().getRemember());
        });
    }

    [Fact]
    public void RememberedSignInThatNoLongerVerifiesOpensTheLoginWindow()
    {
        Ui.Run(() =>
        {
            // Stores a password that will not verify, with remember set to true.
            new main().loadResults("00", Ui.User, "changed", true);
            // Starting the program with that stored sign-in gives the login window as the first
            // form instead of the send window.
            Assert.IsType<login>(Ui.Start(typeof(Program).Assembly));
        });
    }

    [Fact]
    public void HelpContentsOpensTheCompiledHelpBesideTheProgram()
    {
        string viewer = Path.GetTempFileName(), opened = viewer + ".opened";
        // The script writes its first argument into the .opened file, so the path handed to the
        // viewer can be checked.
        File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s' \"$1\" > " + opened + "\n");
        // The script must be made executable before it can be run.
        System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
        Ui.Run(() =>
        {
            Ui.Call(Stub.OpenSend(), "mnuHelp_Activate", null, null);
            // The viewer runs as its own process, so the test polls until a path ending in .chm
            // has been written.
            Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith(".chm"));
        });
        // Backslashes are turned into slashes so that a Windows-style path compares equal to
        // StartupPath.
        Assert.Equal(Path.Combine(Application.StartupPath, "DesktopSMS.chm"), File.ReadAllText(opened).Replace('\\', '/'));
        // The build puts the compiled help beside the program (here, beside CommonFiles.exe in the test's folder).
        string help = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DesktopSMS.chm");
        // A compiled help file starts with the ASCII bytes ITSF.
        Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(help), 0, 4));
    }

    [Fact]
    public void SendToTwoNumbersReachesTheService()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            form.setAddressBox("07700900001", true);
            form.setAddressBox("+44 7700 900002", true);
            // setAddressBox with true appends each number, joined by a semicolon and a space.
            Assert.Equal("07700900001; +44 7700 900002", form.txtDest.Text);
            form.setMessageTextGui("Hello from the send window");
            Ui.Call(form, "sendBasic_Click", null, null);
            Ui.WaitForMessage("2 message(s) were sent.");
            // After a successful send, the destination box is cleared.
            Ui.WaitFor(() => form.txtDest.Text == "");

            // Past 999 destinations the rest go in a second batch.
            form.txtDest.Text = string.Join(";", Enumerable.Range(1000000, 1000));
            form.setMessageTextGui("To a thousand");
            Ui.Call(form, "sendBasic_Click", null, null);
            Ui.WaitForMessage("1 message(s) were sent.");
            // Only the last batch appears in the message: 1000 numbers split as 999 and 1. The
            // count field is back to 0 afterwards.
            Assert.Equal(0, Ui.Get<int>(form, "count"));
        });
    }

    [Fact]
    public void AdvancedSendWithReferenceAndLaterTimeIsPending()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            form.txtDest.Text = "07700900003";
            // Scheduling two hours ahead makes the service report Pending instead of Success.
            Ui.Get<DateTimePicker>(form, "dtpScheduled").Value = DateTime.Now.AddHours(2);
            string reference = Stub.SendAdvanced(form, "Later", 1);
            Assert.Equal(new[] { "07700900003 Pending" }, Stub.Sent(reference));
        });
    }

    [Fact]
    public void FixedMessagesAreListedPickedAndAdded()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            ComboBox fixedMessages = Ui.Get<ComboBox>(form, "cboFixed");
            TextBox text = Ui.Get<TextBox>(form, "txtMessage1");
            // Opening the advanced panel fills cboFixed in the background. Picking an item copies
            // its text into txtMessage1.
            Ui.Call(form, "btnNormal_Click_1", null, null);
            Ui.WaitFor(() => fixedMessages.Items.Contains("Meeting moved to 3pm."));
            fixedMessages.SelectedItem = "Meeting moved to 3pm.";
            Assert.Equal("Meeting moved to 3pm.", text.Text);

            // A GUID makes the text new on every run, so finding it later can only come from this
            // add.
            string added = "Fixed " + Guid.NewGuid();
            text.Text = added;
            Ui.Call(form, "btnAddFixedMsg_Click", null, null);
            Ui.WaitFor(() => fixedMessages.Items.Count > 1);
            Ui.Call(form, "button1_Click", null, null);
            // Leaving and reopening the panel loads the list again, so finding the text shows it
            // was stored and not only put into the combo.
            Ui.Call(form, "btnNormal_Click_1", null, null);
            Ui.WaitFor(() => fixedMessages.Items.Contains(added));
        });
    }

    [Fact]
    public void CounterCountsPartsOf160ThenOf153()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            TextBox basic = Ui.Get<TextBox>(form, "txtMessage");
            // One part holds 160 characters, and longer text is split into parts of 153. For
            // example, 160 characters make 2 parts with 306 - 160 = 146 left, and 307 characters
            // make 3 parts with 459 - 307 = 152 left.
            foreach (var c in new[] { new { Length = 0, Left = "160", Parts = "1" }, new { Length = 159, Left = "1", Parts = "1" }, new { Length = 160, Left = "146", Parts = "2" },
                new { Length = 306, Left = "0", Parts = "2" }, new { Length = 307, Left = "152", Parts = "3" } })
            {
                basic.Text = new string('a', c.Length);
                Assert.Equal(c.Left + "/" + c.Parts, form.getFinalPartRemaining() + "/" + form.getNumParts());
            }
            // The advanced panel counts its own box.
            basic.Text = "short";
            Ui.Call(form, "btnNormal_Click_1", null, null);
            Ui.Get<TextBox>(form, "txtMessage1").Text = new string('a', 400);
            // 400 characters make 3 parts of 153, leaving 459 - 400 = 59.
            Assert.Equal("59/3", form.getFinalPartRemaining() + "/" + form.getNumParts());
        });
    }

    [Fact]
    public void SavedMessageFileOpensBack()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sms");
            form.setMessageTextGui("Saved text");
            form.txtDest.Text = "07700900001;07700900002";
            Ui.Call(form, "saveMessage", file);
            // Starting a new message empties the destinations, so the open that follows has to
            // restore them.
            Ui.Call(form, "newToolStripMenuItem_Click", null, null);
            Assert.Equal("", form.txtDest.Text);

            form.openMessage(file);
            Assert.Equal("Saved text", Ui.Get<TextBox>(form, "txtMessage").Text);
            Assert.Equal("07700900001;07700900002", form.txtDest.Text);

            // Saved from the advanced panel, its text is what the file keeps.
            Ui.Call(form, "btnNormal_Click_1", null, null);
            Ui.Get<TextBox>(form, "txtMessage1").Text = "Edited text";
            // Called without a path, saveMessage writes back to the file it last used.
            form.saveMessage();
            form.openMessage(file);
            // Text saved from the advanced panel opens into the basic txtMessage box.
            Assert.Equal("Edited text", Ui.Get<TextBox>(form, "txtMessage").Text);
        });
    }

    [Fact]
    public void BalanceShowsBothBalancesOrTheServiceReason()
    {
        Ui.Run(() =>
        {
            // loadResults stores the sign-in that balanceForm then uses. A wrong one puts the
            // service's reason into lblAnyTime.
            new main().loadResults("00", Ui.User, Ui.Password, false);
            balanceForm form = new balanceForm();
            form.Show();
            Assert.StartsWith("Any Time Balance: ", Ui.Get<Label>(form, "lblAnyTime").Text);
            Assert.StartsWith("Off Peak Balance: ", Ui.Get<Label>(form, "lblOffPeak").Text);

            new main().loadResults("00", Ui.User, "wrong", false);
            form = new balanceForm();
            form.Show();
            Assert.Equal("Invalid username or password.", Ui.Get<Label>(form, "lblAnyTime").Text);
        });
    }

    [Fact]
    public void ServiceAddressBookListsContactsAndGroups()
    {
        Ui.Run(() =>
        {
            SendMessage form = Stub.OpenSend();
            form.isIndv = 1;
            addressBookOutlook book = new addressBookOutlook(form, Ui.User, Ui.Password);
            ListView contacts = Ui.Get<ListView>(book, "lstContacts");
            // The window gets its handle before it loads, as on Windows; Mono may make it only after.
            Assert.NotEqual(IntPtr.Zero, book.Handle);
            Ui.CrossThreadChecked(() =>
            {
                book.Show();
                Ui.WaitFor(() => contacts.Items.Count == 3);
            });
            // Each contact row holds first name, last name, number and e-mail address, in that
            // order.
            Assert.Equal(new[] { "Ann", "Lee", "07700900001", "ann@example.com" }, contacts.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));

            // With isIndv at 0, a new book lists the service groups instead of contacts.
            form.isIndv = 0;
            book = new addressBookOutlook(form, Ui.User, Ui.Password);
            book.Show();
            ListView groups = Ui.Get<ListView>(book, "lstGroups");
            Ui.WaitFor(() => groups.Items.Count == 2);
            Assert.Equal(new[] { "Team", "Night Shift" }, groups.Items.Cast<ListViewItem>().Select(i => i.Text));
        });
    }
}
