/*
 * Tests the report window against the service stub. send posts a batch directly through
 * ukMessage.Message.Send and returns the service's code, "00" meaning accepted. open stores a
 * sign-in with main.loadResults and shows a new report, and label reads a label's text. The tests
 * cover reports for a day, a date range and a reference: paging of 100 rows, colouring by status,
 * error handling and the Excel export.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonFiles;
using DocumentFormat.OpenXml.Packaging;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using Xunit;

public class ReportTests
{
    private static string send(string[] destinations, DateTime when, string reference)
    {
        int sent = 0;
        decimal anyTime = 0, offPeak = 0;
        string text = "", code = "";
        // The ref arguments are filled in by the call; only the returned code is used here.
        new CommonFiles.ukMessage.Message().Send(Ui.User, Ui.Password, new[] { "2" }, new[] { "1" }, destinations, "report test", when, reference, null,
            ref sent, ref anyTime, ref offPeak, ref text, ref code);
        return code;
    }

    private static report open(string password)
    {
        new main().loadResults("00", Ui.User, password, false);
        report form = new report();
        form.Show();
        return form;
    }

    private static string label(report form, string name)
    {
        return Ui.Get<Label>(form, name).Text;
    }

    [Fact]
    public void TodayReportPagesNextAndPrevThroughMoreThanHundredMessages()
    {
        Ui.Run(() =>
        {
            // 120 numbers, from 07700901000 to 07700901119, make sure today has more than one page
            // of rows.
            Assert.Equal("00", send(Enumerable.Range(0, 120).Select(i => "0770090" + (1000 + i)).ToArray(), DateTime.UtcNow, null));
            report form = open(Ui.Password);
            ListView list = Ui.Get<ListView>(form, "lstReports");

            Ui.Call(form, "lblToday_LinkClicked", null, null);
            Ui.WaitFor(() => label(form, "lblPage") != "");
            int total = int.Parse(Ui.Get<string>(form, "recordCount"));
            // Rounding up: for example, a total of 120 gives (120 + 99) / 100 = 2 pages.
            int pages = (total + 99) / 100;
            Assert.Equal(100, list.Items.Count);
            foreach (ListViewItem row in list.Items)
                Assert.Equal(row.SubItems[1].Text == "Success" ? Color.LawnGreen : row.SubItems[1].Text == "Pending" ? Color.Yellow : Color.Red, row.BackColor);
            Assert.Equal("Page :1 / " + pages, label(form, "lblPage"));
            Assert.Equal("Record Count : 1 - 100 of " + total, label(form, "lblRecordCount"));
            Assert.True(Ui.Get<Button>(form, "btnNext").Enabled);
            Assert.False(Ui.Get<Button>(form, "btnPrev").Enabled);

            Ui.Call(form, "btnNext_Click", null, null);
            Ui.WaitFor(() => label(form, "lblPage") != "");
            Assert.Equal("Page :2 / " + pages, label(form, "lblPage"));
            // The second page shows the rest. For example, with a total of 120 it holds 20 rows
            // and reads "101 - 120 of 120".
            Assert.Equal("Record Count : 101 - " + (100 + list.Items.Count) + " of " + total, label(form, "lblRecordCount"));
            Assert.True(Ui.Get<Button>(form, "btnPrev").Enabled);

            Ui.Call(form, "btnPrev_Click", null, null);
            // While a page is loading, the period links are disabled.
            Assert.False(Ui.Get<LinkLabel>(form, "lblToday").Enabled);
            Ui.WaitFor(() => label(form, "lblPage") != "");
            Assert.Equal("Page :1 / " + pages, label(form, "lblPage"));
            Assert.Equal("Record Count : 1 - 100 of " + total, label(form, "lblRecordCount"));
            Assert.Equal(100, list.Items.Count);

            // A page or a report that the service does not answer lists none of the rows before it.
            foreach (var c in new[] { new { Setting = "CommonFiles_SimpleReport_Report", Click = "btnNext_Click" }, new { Setting = "CommonFiles_Report_Report", Click = "lblToday_LinkClicked" } })
                Ui.Unreachable(c.Setting, () =>
                {
                    Ui.Call(form, c.Click, null, null);
                    Ui.WaitForMessage("Error contacting server.");
                    Ui.WaitFor(() => Ui.Get<ProgressBar>(form, "prgReportLoad").Value == 100);
                    Assert.Empty(list.Items);
                });
        });
    }

    [Fact]
    public void EmptyPeriodShowsNoResults()
    {
        Ui.Run(() =>
        {
            report form = open(Ui.Password);
            Ui.Call(form, "lblYesterday_LinkClicked", null, null);
            Ui.WaitFor(() => label(form, "lblError") == "0 Results were returned");
            Assert.Empty(Ui.Get<ListView>(form, "lstReports").Items);
            // With no rows, the page label stays empty.
            Assert.Equal("", label(form, "lblPage"));
        });
    }

    [Fact]
    public void WrongPasswordShowsTheServiceReasonAndNoRows()
    {
        Ui.Run(() =>
        {
            report form = open("wrong");
            Ui.Call(form, "lblThisMonth_LinkClicked", null, null);
            Ui.WaitForMessage("Invalid username or password.");
            Ui.WaitFor(() => Ui.Get<ProgressBar>(form, "prgReportLoad").Value == 100);
            Assert.Empty(Ui.Get<ListView>(form, "lstReports").Items);
        });
    }

    [Fact]
    public void BetweenDatesListsTheRangeAndRefusesAPeriodOverTheLimit()
    {
        Ui.Run(() =>
        {
            Assert.Equal("00", send(new[] { "07700900001" }, DateTime.UtcNow, null));
            report form = open(Ui.Password);
            DateTimePicker from = Ui.Get<DateTimePicker>(form, "dtpFrom");
            DateTimePicker to = Ui.Get<DateTimePicker>(form, "dtpTo");
            ListView list = Ui.Get<ListView>(form, "lstReports");
            from.Value = DateTime.Now.AddHours(-1);
            to.Value = DateTime.Now.AddHours(1);
            Ui.Call(form, "btnRunDate_Click", null, null);
            Ui.WaitFor(() => label(form, "lblPage") != "");
            Assert.NotEmpty(list.Items);
            if (list.Items.Count < 100)
                Assert.Equal("Record Count : 1 - " + list.Items.Count + " of " + list.Items.Count, label(form, "lblRecordCount"));

            // A 200-day period is refused; the list is cleared and the reason is shown both in a
            // message and in lblError.
            from.Value = DateTime.Now.AddDays(-200);
            Ui.Call(form, "btnRunDate_Click", null, null);
            Ui.WaitForMessage("Your requested reporting period was over the limit permitted.");
            Ui.WaitFor(() => label(form, "lblError") == "Your requested reporting period was over the limit permitted.");
            Assert.Empty(list.Items);
        });
    }

    [Fact]
    public void ByReferenceColoursRowsByStatusAndSavesThemToExcel()
    {
        Ui.Run(() =>
        {
            string reference = Guid.NewGuid().ToString();
            // The unique reference isolates this send. The future time makes the valid number
            // Pending (Yellow), and the invalid one comes back Failed (Red).
            Assert.Equal("00", send(new[] { "07700900001", "not a number" }, DateTime.UtcNow.AddDays(1), reference));
            report form = open(Ui.Password);
            ListView list = Ui.Get<ListView>(form, "lstReports");
            Ui.Get<TextBox>(form, "txtRef").Text = reference;
            Ui.Call(form, "btnRunReference_Click", null, null);
            Ui.WaitFor(() => Ui.Get<ProgressBar>(form, "prgReportLoad").Value == 100 && Ui.Get<Button>(form, "btnRunReference").Enabled);
            Assert.Equal(2, list.Items.Count);
            Assert.Equal(new[] { Color.Yellow, Color.Red }, list.Items.Cast<ListViewItem>().Select(i => i.BackColor));

            string file = Path.Combine(Path.GetTempPath(), reference + ".xlsx");
            // getData is private, so it is called by name. Its DataSet is what gets exported.
            CreateExcelFile.CreateExcelDocument((System.Data.DataSet)Ui.Call(form, "getData"), file);
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(file, false))
            {
                Row[] rows = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().ToArray();
                // The first row holds the column names; status is cell 1 and destination is cell 4
                // of each row after it.
                Assert.Equal(new[] { "DateSubmitted", "Status", "ID", "Message", "Destination", "DateReceived" }, rows[0].Elements<Cell>().Select(c => c.InnerText));
                Assert.Equal(new[] { "Pending", "Failed" }, rows.Skip(1).Select(r => r.Elements<Cell>().ElementAt(1).InnerText));
                Assert.Equal(new[] { "07700900001", "not a number" }, rows.Skip(1).Select(r => r.Elements<Cell>().ElementAt(4).InnerText));
            }
        });
    }
}
