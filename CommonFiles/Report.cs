/*
 * Fetches message reports from a report web service on BackgroundWorker threads, parses each XML
 * reply, and shows the records in a colour-coded ListView and a matching DataTable that can be
 * saved as an .xlsx file. The four link labels call Standard with a type code, the date pickers
 * call ByDate, and the reference box calls ByReference. Each of those workers stores the ReportID,
 * Page and TotalItems of the reply in rep, page and recordCount, and the Next and Prev buttons use
 * them to request further 100-record pages through Paged. Fields such as result, xml,
 * TotalRecordCount and currentRecordCount carry state from a worker to its completion handler.
 * That handler fills the progress bar, updates the page and record labels, and re-enables the
 * controls. Every starter except the date button refuses to run while the progress bar sits
 * strictly between 0 and 100.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CommonFiles
{
    public class report : System.Windows.Forms.Form
    {
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ListView lstReports;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblToday;
        private System.Windows.Forms.LinkLabel lblYesterday;
        private System.Windows.Forms.LinkLabel lblThisMonth;
        private System.Windows.Forms.LinkLabel lblLastMonth;
        private System.Windows.Forms.ColumnHeader clmDateSubmitted;
        private System.Windows.Forms.ColumnHeader clmStatus;
        private System.Windows.Forms.ColumnHeader clmId;
        private System.Windows.Forms.ColumnHeader clmMessage;
        private System.Windows.Forms.ColumnHeader clmDestination;
        private System.Windows.Forms.ColumnHeader clmReceived;
        private ProgressBar prgReportLoad;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label label3;
        private Label label4;
        private Button btnRunDate;
        private Label label5;
        private TextBox txtRef;
        private Button btnRunReference;
        private Button btnNext;
        private Button btnPrev;
        private Label lblError;
        private Label lblPage;
        private Label lblRecordCount;

        /// <summary>
        /// Raw XML returned by the most recent service call of any kind. Each worker overwrites it
        /// and then parses it right away.
        /// </summary>
        private string xml = string.Empty;
        /// <summary>
        /// Filled by ref by every service call. It is logged, and the date completion handler
        /// compares it word for word with the over-limit message.
        /// </summary>
        private string resultText = string.Empty;
        /// <summary>
        /// A 100-slot jagged array passed by ref to Standard, ByDate and ByReference. It is reused
        /// from call to call.
        /// </summary>
        private string[][] reportArray = new string[100][];
        /// <summary>
        /// Code returned by ref from each service call. Here it is only written to the log.
        /// </summary>
        private string code = string.Empty;
        /// <summary>
        /// Stays empty until report_Load copies the credentials in. Every service call sends
        /// username and password.
        /// </summary>
        private string username = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Report type sent to Standard. A link handler must set it before RunWorkerAsync, because
        /// the worker reads it on its own thread.
        /// </summary>
        private int type = 0;
        /// <summary>
        /// Holds the same rows as lstReports, in column order DateSubmitted, Status, ID, Message,
        /// Destination, DateReceived. It is the source for the Excel export.
        /// </summary>
        private DataTable workTable = new DataTable("Reports");
        /// <summary>
        /// TotalItems from the last ReportPage element, kept as a string and parsed with
        /// Convert.ToInt32.
        /// </summary>
        private string recordCount = "0";
        /// <summary>
        /// Equal to Math.Ceiling(TotalItems / 100). lblPage shows it as the page total, and
        /// buttonLoad disables Next once page equals it.
        /// </summary>
        private int totalPageCount = 0;
        public main m = new main();
        /// <summary>
        /// Last ResponseData/Result text read by a worker. It is null until the first reply. The
        /// completion handlers treat null, "" and "0 records were returned" as an empty report.
        /// </summary>
        private string result = null;
        /// <summary>
        /// Scratch value handed to errorLoad. It is not read anywhere else.
        /// </summary>
        private string error = string.Empty;
        /// <summary>
        /// Set by btnNext_Click or btnPrev_Click so that showRecordDetails knows which way to move
        /// the displayed record range. At most one of the two is true at a time, and resetValues
        /// clears both.
        /// </summary>
        bool nextPageClick = false;
        bool prevPageClick = false;
        /// <summary>
        /// Upper end of the record range shown in lblRecordCount. A fresh report sets it to 100,
        /// and showRecordDetails moves it on each page change.
        /// </summary>
        int TotalRecordCount = 0;
        /// <summary>
        /// Lower end of the record range shown in lblRecordCount. A fresh report sets it to 1.
        /// </summary>
        int currentRecordCount = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These delegates let the marshalling helpers call themselves again on the UI thread
        /// through Invoke.
        /// </summary>
        private delegate void ButtonDelegate(bool value);
        private delegate void EventListViewDelegate(string status, string dateSubmitted, string id, string message, string destination, string received);
        private delegate void LabelDelegate(bool value);
        private delegate void CompletedDelegate(object sender, RunWorkerCompletedEventArgs e);
        private delegate void ErrorDelegate(string error);
        private delegate void ProgressBarDelegate(int value);

        /// <summary>
        /// A failure while building the designer controls is logged, not thrown, so the form can
        /// still be constructed.
        /// </summary>
        public report()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception  ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty);}
        }

        /// <summary>
        /// Prepares the form before first display: clears the paging labels, sets the progress bar
        /// range, adds the DataTable columns and loads the credentials.
        /// </summary>
        private void report_Load(object sender, EventArgs e)
        {
            try
            {
                lblRecordCount.Text = "";
                lblPage.Text = "";
                // Range 0 to 100 matters because the starters treat 0 and 100 as idle, and addRow
                // stops incrementing at 100.
                prgReportLoad.Minimum = 0;
                prgReportLoad.Maximum = 100;
                prgReportLoad.Value = 0;

                // Columns are added here rather than in the field initializer. Calling addRow
                // before Load would therefore add rows to a table with no columns.
                workTable.Columns.Add("DateSubmitted", typeof(string));
                workTable.Columns.Add("Status", typeof(string));
                workTable.Columns.Add("ID", typeof(string));
                workTable.Columns.Add("Message", typeof(string));
                workTable.Columns.Add("Destination", typeof(string));
                workTable.Columns.Add("DateReceived", typeof(string));
                username = m.getUsername();
                password = m.getPassword();

                // The prompt is shown in black. Later calls to errorLoad keep this ForeColor,
                // because errorLoad only changes Text and Visible.
                error = "Please select a report to display results";
                errorLoad(error);
                lblError.ForeColor = Color.Black;

                // Paging stays off until buttonLoad finds records and a TotalItems count above
                // 100.
                btnNext.Enabled = false;
                btnPrev.Enabled = false;

                TotalRecordCount = 0;
                currentRecordCount= 0;
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        /// <summary>
        /// Returns paging to page 1 of 1 with no range, no direction flags and both paging buttons
        /// disabled. page is static, so this also resets it for every other open report form.
        /// </summary>
        private void resetValues()
        {
            try{
                page = "1";
                totalPageCount = 1;
                lblPage.Text = "";
                lblRecordCount.Text = "";
                recordCount = "0";

                prevPageClick = false;
                nextPageClick = false;

                currentRecordCount = 0;

                btnPrev.Enabled = false;
                btnNext.Enabled = false;
            }
            catch (Exception e) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e, string.Empty); }
        }
        /// <summary>
        /// Starts the Standard report with type 4. It clears the list, the table and the counters
        /// first, then runs bgWorker_DoWork, whose completion handler restores the controls.
        /// </summary>
        private void lblToday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TotalRecordCount = 0;
                currentRecordCount = 0;
                // Clear removes the rows but keeps the columns added in report_Load.
                workTable.Clear();
                lblError.Visible = false;
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }

                recordCount = "0";

                prevPageClick = false;
                nextPageClick = false;

                currentRecordCount = 0;

                resetValues();

                // 0 means no request has run yet and 100 means the last one finished, so any value
                // in between means a worker is still adding rows. In that case only the wait
                // message is shown.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    // The link labels and run buttons are disabled until the completion handler
                    // calls enable.
                    disable();
                    error = "";
                    errorLoad(error);
                    lblError.Text = "Loading please wait ...";
                    progressbarLoad(0);
                    type = 4;
                    // A new worker is created for each click and no reference to it is kept. The
                    // handlers wired below are its only link back to the form.
                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                    bgWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        /// <summary>
        /// Same sequence as the Today link, but it sends type 5 to Standard.
        /// </summary>
        private void lblYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TotalRecordCount = 0;
                currentRecordCount = 0;
                workTable.Clear();
                lblError.Visible = false;
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }

                resetValues();

                // The same busy test on the progress bar as in the Today link. A request is
                // started only when the bar reads 0 or 100.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    disable();
                    error = "";
                    errorLoad(error);
                    progressbarLoad(0);
                    type = 5;
                    lblError.Text = "Loading please wait ...";
                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                    bgWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        /// <summary>
        /// Same sequence as the Today link, but it sends type 6 to Standard.
        /// </summary>
        private void lblThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TotalRecordCount = 0;
                currentRecordCount = 0;
                workTable.Clear();
                lblError.Visible = false;

                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }

                resetValues();

                // A new request starts only when the progress bar reads 0 or 100.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    disable();
                    error = "";
                    errorLoad(error);
                    lblError.Text = "Loading please wait ...";
                    progressbarLoad(0);
                    type = 6;
                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                    bgWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        /// <summary>
        /// Same sequence as the Today link, but it sends type 7 to Standard.
        /// </summary>
        private void lblLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TotalRecordCount = 0;
                currentRecordCount = 0;
                workTable.Clear();
                lblError.Visible = false;
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }

                resetValues();

                // A new request starts only when the progress bar reads 0 or 100.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    disable();
                    error = "";
                    errorLoad(error);
                    progressbarLoad(0);
                    type = 7;
                    lblError.Text = "Loading please wait ...";
                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                    bgWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        private void SucessResult(string result)
        {
            if (this.InvokeRequired)
            {
            }
            else
            {
            }

        }
        /// <summary>
        /// Worker for the four link reports. It calls Standard, checks ErrorCode, adds each Record
        /// through addRow, and records paging data from the ReportPage elements. Every exception is
        /// caught inside the method and logged, so the completion handler still runs.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CommonFiles.ukReport.Report reportUK = new CommonFiles.ukReport.Report();

                try
                {
                    UseWaitCursor = true;
                    // The call goes through the system default proxy, using that proxy's own
                    // credentials.
                    reportUK.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    reportUK.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Report :: Standard.Report Type :" + type, username);
                    xml = reportUK.Standard(username, password, type, ref reportArray, ref resultText, ref code);
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Web service Result : " + resultText + " code :" + code , username);
                }
                catch (Exception ex1)
                {
                    ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex1, string.Empty);
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // xml still holds an earlier reply, which must not be listed for this report.
                    return;
                }

                XmlDocument doc = new XmlDocument();
                // LoadXml throws on an empty or malformed reply. The outer catch logs that and
                // ends the worker with no rows.
                doc.LoadXml(xml);
                
                XmlElement root = doc.DocumentElement;
                XmlNodeList nodeList = root.SelectNodes("//ResponseData");
                // SelectSingleNode returns null when the element is missing. The InnerText access
                // then throws into the outer catch.
                string errorReason = root.SelectSingleNode("//ErrorReason").InnerText;
                string errorCode = root.SelectSingleNode("//ErrorCode").InnerText;
                // For code "31" the reason goes to both the label and a message box. For "01" it
                // goes only to a box. Any other code continues to the record parsing below.
                if (errorCode == "31")
                {
                    errorLoad(errorReason);
                    MessageBox.Show(errorReason, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (errorCode == "01")
                {
                    MessageBox.Show(errorReason, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // If there are several ResponseData nodes, the last Result wins. If there are
                // none, result keeps whatever value it held before this call.
                foreach (XmlNode node in nodeList)
                {
                    result = node["Result"].InnerText;
                }
                SucessResult(result);

                // This is the same empty-report test the completion handler uses. Here it only
                // decides whether records are parsed.
                if (result == "0 records were returned" || result == null || result == "")
                {
                }
                else
                {
                    // Each Record needs all six child elements. A missing one makes the indexer
                    // return null, the InnerText access throws, and the loop stops with the rows
                    // added so far.
                    XmlNodeList recordNodeList = root.SelectNodes("//Record");
                    foreach (XmlNode node in recordNodeList)
                    {
                        string dateSubmitted = node["DateSubmitted"].InnerText;
                        string status = node["Status"].InnerText;
                        string id = node["GUID"].InnerText;
                        string message = node["Message"].InnerText;
                        string destination = node["Destination"].InnerText;
                        string received = node["DateReceived"].InnerText;
                        // addRow marshals to the UI thread with Invoke, so the worker waits for
                        // each row to be added.
                        addRow(status, dateSubmitted, id, message, destination, received);
                    }
                    // Only the values from the last ReportPage element are kept, because each pass
                    // overwrites rep, page and recordCount.
                    XmlNodeList reportPageList = doc.GetElementsByTagName("ReportPage");
                    for (int n = 0; n < reportPageList.Count; n++)
                    {
                        rep = reportPageList[n].Attributes["ReportID"].Value;
                        page = reportPageList[n].Attributes["Page"].Value;
                        recordCount = reportPageList[n].Attributes["TotalItems"].Value;
                        // Starts the record range at 1 - 100 for page 1. showRecordDetails builds
                        // on these values when Next or Prev is used.
                        TotalRecordCount = 100;
                        currentRecordCount = 1;
                        // For example, TotalItems "250" gives 250 / 100 = 2.5, which rounds up to
                        // 3 pages.
                        totalPageCount = Convert.ToInt32((getPageCount(recordCount)));

                    }
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, username); }

        }

        /// <summary>
        /// Builds lblPage and lblRecordCount from page, totalPageCount, recordCount and the number
        /// of rows now in the list. When a direction flag is set, it first moves the range. Worked
        /// example with TotalItems 250: page 1 shows 1 - 100. Next moves to 101 - 200, then to 201
        /// - 250 when 50 rows arrive. Prev from there sets TotalRecordCount to 200 and
        /// currentRecordCount to 101. A further Prev subtracts the 100 rows from 200 and sets
        /// currentRecordCount to 1.
        /// </summary>
        private void showRecordDetails(bool byDateclicked=false)
        {
            try
            {
                if (lstReports.Items.Count >= 1)
                {
                    // Off the UI thread, the reads of lstReports.Items.Count and the label writes
                    // are queued with BeginInvoke. The counter arithmetic outside those delegates
                    // runs at once on the calling thread.
                    if (this.InvokeRequired)
                    {
                        if (nextPageClick)
                        {
                            
                            // The new page starts one past the old upper end. For example, an
                            // upper end of 100 gives 101.
                            currentRecordCount = TotalRecordCount + 1;
                            this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                            {
                                TotalRecordCount += lstReports.Items.Count;
                            });
                        }

                        if (prevPageClick)
                        {
                            // When the range already ends at TotalItems, the last page may be
                            // short. Subtracting its row count would give the wrong upper end, so
                            // the next test uses currentRecordCount - 1 instead.
                            if (TotalRecordCount != Convert.ToInt32(recordCount))
                                this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                                {
                                    TotalRecordCount -= lstReports.Items.Count;
                                });
                            if (TotalRecordCount == Convert.ToInt32(recordCount))
                                TotalRecordCount = currentRecordCount - 1;
                            // Pages are fixed at 100, so stepping back lowers the start by exactly
                            // 100. For example, 201 becomes 101.
                            currentRecordCount -= 100;
                        }

                        this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                        {
                            lblError.Text = "";
                        });
                        this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                        {
                            lblPage.Text = "Page :" + page + " / " + totalPageCount;
                        });
                        // For date reports on page 1, the total shown is the list's own row count
                        // rather than TotalItems.
                        if (byDateclicked)
                        {
                            this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                            {
                                // Convert.ToInt16 requires page to parse as a short. Any page of 1
                                // or lower uses the fixed "1 - count" form.
                                lblRecordCount.Text = Convert.ToInt16(page) <= 1 ? "Record Count : 1 - " + (lstReports.Items.Count) + " of " + lstReports.Items.Count : "Record Count : " + currentRecordCount + " - " + TotalRecordCount + " of " + recordCount;
                            });
                        }
                        else
                        {
                            this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                            {
                                lblRecordCount.Text = Convert.ToInt16(page) <= 1 ? "Record Count : 1 - " + (lstReports.Items.Count) + " of " + recordCount : "Record Count : " + currentRecordCount + " - " + TotalRecordCount + " of " + recordCount;
                            });
                        }
                    }
                    else
                    {
                        // On the UI thread the same steps run directly. The label is cleared to
                        // remove the "Loading please wait ..." text.
                        lblError.Text = "";
                        if (nextPageClick)
                        {
                            // For example, an upper end of 100 with 100 new rows gives a range of
                            // 101 to 200.
                            currentRecordCount = TotalRecordCount + 1;
                            TotalRecordCount += lstReports.Items.Count;
                        }

                        if (prevPageClick)
                        {
                            // For example, with TotalItems 250 and an upper end of 200, the 100
                            // rows of page 1 are subtracted to give 100.
                            if (TotalRecordCount != Convert.ToInt32(recordCount))
                                TotalRecordCount -= lstReports.Items.Count;
                            if (TotalRecordCount == Convert.ToInt32(recordCount))
                                TotalRecordCount = currentRecordCount - 1;
                            currentRecordCount -= 100;

                        }
                        lblPage.Text = "Page :" + page + " / " + totalPageCount;
                        if (byDateclicked)
                        {
                            lblRecordCount.Text = Convert.ToInt16(page) <= 1 ? "Record Count : 1 - " + (lstReports.Items.Count) + " of " + lstReports.Items.Count : "Record Count : " + currentRecordCount + " - " + TotalRecordCount + " of " + recordCount;
                        }
                        else
                        {
                            lblRecordCount.Text = Convert.ToInt16(page) <= 1 ? "Record Count : 1 - " + (lstReports.Items.Count) + " of " + recordCount : "Record Count : " + currentRecordCount + " - " + TotalRecordCount + " of " + recordCount;
                        }
                    }
                }
                else
                {
                    // With an empty list there is no range to show, so both labels are blanked.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                        {
                            lblPage.Text = "";
                        });
                        this.BeginInvoke((EventHandler)delegate(object e, EventArgs x)
                        {
                            lblRecordCount.Text = "";
                        });
                    }
                    else
                    {
                        lblPage.Text = "";
                        lblRecordCount.Text = "";
                    }
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, username); }
        }

        private double getPageCount(string recCount)
        {
            return Math.Ceiling(Convert.ToDouble(recCount)/100);
        }
        /// <summary>
        /// Runs after bgWorker_DoWork however it ended, including the early returns for error
        /// codes. It sets the progress bar to 100, which lets the next request start, then updates
        /// the paging labels and re-enables the controls.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) { MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                // The "no records" label is set only here. The Standard worker does not set it
                // itself.
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error); 
                }
                // 100 marks the request as finished for the busy test in every starter.
                progressbarLoad(100);
                showRecordDetails();
                enable();
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, username); } 
            // This sits outside the try so the wait cursor is cleared even if an earlier step
            // throws.
            UseWaitCursor = false;
        }

        /// <summary>
        /// Adds one record to the list and the DataTable on the UI thread. When called from a
        /// worker, it re-invokes itself synchronously through Invoke and returns.
        /// </summary>
        public void addRow(string status, string dateSubmitted, string id, string message, string destination, string received)
        {
            try
            {
                if (lstReports.InvokeRequired)
                {
                    this.Invoke(new EventListViewDelegate(addRow), new object[] { status, dateSubmitted, id, message, destination, received });
                    return;
                }
                // The bar rises by one per row and stops at 100. A full 100-row page fills it
                // before the completion handler sets 100.
                if (prgReportLoad.Value < 100)
                {
                    prgReportLoad.Value++;
                }
                // dateSubmitted becomes the first column, even though status comes first in the
                // parameter list.
                ListViewItem row = new ListViewItem(dateSubmitted);
                row.SubItems.Add(status);
                row.SubItems.Add(id);
                row.SubItems.Add(message);
                row.SubItems.Add(destination);
                row.SubItems.Add(received);
                // The lower-cased status picks the colour: "success" is green, "withnetwork" or
                // "pending" is yellow, and anything else, including an empty status, is red.
                if (status.ToLower().Equals("success"))
                {
                    row.BackColor = Color.LawnGreen;
                    lstReports.Items.Add(row);
                }
                else if (status.ToLower().Equals("withnetwork"))
                {
                    row.BackColor = Color.Yellow;
                    lstReports.Items.Add(row);
                }
                else if (status.ToLower().Equals("pending"))
                {
                    row.BackColor = Color.Yellow;
                    lstReports.Items.Add(row);
                }
                else
                {
                    row.BackColor = Color.Red;
                    lstReports.Items.Add(row);
                }
                // The designer starts the list in List view. Switching to Details here is what
                // makes the six columns visible.
                lstReports.View = View.Details;

                // The values go in the same order as the columns added in report_Load.
                workTable.Rows.Add(new object[] { dateSubmitted, status, id, message, destination, received });
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }


        /// <summary>
        /// Starts the ByDate report for the picker range once ValidateDate accepts it. Unlike the
        /// other starters, it does not test the progress bar for a running request.
        /// </summary>
        private void btnRunDate_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateDate())
                    return;
                TotalRecordCount = 0;
                workTable.Clear();
                lblError.Visible = false;
             
                // Clearing result stops the previous report's value from hiding an empty date
                // report.
                result = "";
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                    // The bar is reset only when the list held rows. Otherwise it keeps its last
                    // value until the worker adds rows.
                    prgReportLoad.Value = 0;
                }

                resetValues();

                disable();
                error = "";
                errorLoad(error);
                lblError.Text = "Loading please wait ...";
                BackgroundWorker bgWorker = new BackgroundWorker();

                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_ReportsBetweenDates);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_ReportsBetweenDates);
                bgWorker.RunWorkerAsync();

                // These run after RunWorkerAsync on the UI thread. buttonLoad sets the paging
                // buttons again when the worker completes.
                btnNext.Enabled = false;
                btnPrev.Enabled = false;

            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }

        /// <summary>
        /// Worker for the date-range report. It calls ByDate with the picker values, accepts only
        /// ErrorCode "00", then parses Record and ReportPage elements the same way as the Standard
        /// worker. Exceptions are logged by the outer catch.
        /// </summary>
        private void bgWorker_DoWork_ReportsBetweenDates(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Both DateTimePicker values are read here on the worker thread, after
                // ValidateDate checked them on the UI thread.
                DateTime toLocal = dtpTo.Value;
                DateTime fromLocal = dtpFrom.Value;

                int byDate = 1;
                CommonFiles.ukReport.Report reportUK = new ukReport.Report();

                try
                {
                    UseWaitCursor = true;
                    reportUK.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    reportUK.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Report :: ByDate.Report Type :" + type, username);
                    // The first argument is the fixed value 1 held in byDate.
                    xml = reportUK.ByDate(byDate, username, password, fromLocal, toLocal, ref reportArray, ref resultText, ref code);
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Web service Result : " + resultText + " code :" + code, username);
                }
                catch
                {
                    MessageBox.Show("Error contacting server.", "jalnelia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                string errorReason = root.SelectSingleNode("//ErrorReason").InnerText;
                string errorCode = root.SelectSingleNode("//ErrorCode").InnerText;
                // Codes "31", "01" and any other code except "00" each show the reason, call
                // enable and stop. Only "31" also writes the reason to the label.
                if (errorCode == "31")
                {
                    errorLoad(errorReason);
                    MessageBox.Show(errorReason, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    enable();
                    return;
                }

                if (errorCode == "01")
                {
                    MessageBox.Show(errorReason, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    enable();
                    return; 
                }
                else if (errorCode != "00")
                {
                    MessageBox.Show( errorReason,"jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    enable();
                    return;
                }

                // ResponseData is read only after the code check, so a failed reply leaves result
                // as btnRunDate_Click set it, an empty string.
                XmlNodeList nodeList = root.SelectNodes("//ResponseData");

                foreach (XmlNode node in nodeList)
                {
                    result = node["Result"].InnerText;
                }
                SucessResult(result);
                // The label is set here and again by the completion handler, which makes the same
                // test.
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error);
                }
                else
                {
                    XmlNodeList recordNodeList = root.SelectNodes("//Record");
                    foreach (XmlNode node in recordNodeList)
                    {
                        string dateSubmitted = node["DateSubmitted"].InnerText;
                        string status = node["Status"].InnerText;
                        string id = node["GUID"].InnerText;
                        string message = node["Message"].InnerText;
                        string destination = node["Destination"].InnerText;
                        string received = node["DateReceived"].InnerText;
                        // Each row is marshalled to the UI thread by addRow, the same way as in
                        // the Standard worker.
                        addRow(status, dateSubmitted, id, message, destination, received);
                    }
                    XmlNodeList reportPageList = doc.GetElementsByTagName("ReportPage");
                    for (int n = 0; n < reportPageList.Count; n++)
                    {
                        rep = reportPageList[n].Attributes["ReportID"].Value;
                        page = reportPageList[n].Attributes["Page"].Value;
                        // TotalItems is the same value buttonLoad later compares with 100 to
                        // decide whether Next is enabled.
                        recordCount = reportPageList[n].Attributes["TotalItems"].Value;
                        // Starts the record range at 1 - 100 for page 1, as the Standard path does.
                        TotalRecordCount = 100;
                        currentRecordCount = 1;
                        totalPageCount = Convert.ToInt32((getPageCount(recordCount)));
                    }
                }
            }
            catch ( Exception ex  ) 
            {

                ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "" ); 
            }

        }

        /// <summary>
        /// Completion for the date report. It clears or sets the empty-report label, shows the
        /// over-limit text when the service returned it, then updates the paging labels in date
        /// mode and re-enables the controls.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_ReportsBetweenDates(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) { MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error);
                }
                else 
                {
                    // An empty message replaces the "Loading please wait ..." text.
                    error = "";
                    errorLoad(error);
                }

                // The match must be exact. Any other wording in resultText leaves the label as set
                // above.
                if (resultText == "Your requested reporting period was over the limit permitted.")
                {
                    error = "Your requested reporting period was over the limit permitted.";
                    errorLoad(error);
                }
                progressbarLoad(100);
                // Passing true makes page 1 show the list's own row count as the total.
                showRecordDetails(true);
                enable();
            }
            catch  (Exception ex) { ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); } 
            UseWaitCursor = false;
        }

        /// <summary>
        /// Starts the ByReference report for the text in txtRef. It uses the same busy test and
        /// reset steps as the link reports.
        /// </summary>
        private void btnRunReference_Click(object sender, EventArgs e)
        {
            try
            {
                TotalRecordCount = 0;
                workTable.Clear();
                lblError.Visible = false;
          
                // Clearing result keeps the previous report's value from affecting this request's
                // empty-report test.
                result = "";
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }

                resetValues();

                // A request starts only when the progress bar reads 0 or 100.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    disable();
                    error = "";
                    errorLoad(error);
                    progressbarLoad(0);
                    lblError.Text = "Loading please wait ...";
                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Reference);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Reference);
                    // The reference is read here, on the UI thread, and handed to the worker.
                    bgWorker.RunWorkerAsync(txtRef.Text);
                }
            }
            catch ( Exception ex ) { ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); } 
        }

        /// <summary>
        /// ByReference worker. For any code other than "00" it shows the reason and re-enables the
        /// controls.
        /// </summary>
        private void bgWorker_DoWork_Reference(object sender, DoWorkEventArgs e)
        {
            try
            {
                CommonFiles.ukReport.Report reportUK = new CommonFiles.ukReport.Report();

                try
                {
                    UseWaitCursor = true;
                    reportUK.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    reportUK.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Report :: ByReference.Report Type :" + type, username);
                    // e.Argument is the txtRef text that btnRunReference_Click passed to
                    // RunWorkerAsync.
                    xml = reportUK.ByReference(username, password, (string)e.Argument, ref reportArray, ref resultText, ref code);
                    ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Web service Result : " + resultText + " code :" + code, username);
                }
                catch
                {
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;

                // Result is read before the error code is checked. A failed reply therefore still
                // updates result, which the completion handler then tests.
                XmlNodeList nodeList = root.SelectNodes("//ResponseData");
                foreach (XmlNode node in nodeList)
                {
                    result = node["Result"].InnerText;
                }

                string errorReason = root.SelectSingleNode("//ErrorReason").InnerText;
                string errorCode = root.SelectSingleNode("//ErrorCode").InnerText;

                // Only "00" continues. Every other code shows the reason in a box and re-enables
                // the controls.
                if (errorCode != "00")
                {
                    MessageBox.Show(errorReason, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    enable();
                    return;
                }

                SucessResult(result);
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error);
                }
                else
                {
                    XmlNodeList recordNodeList = root.SelectNodes("//Record");
                    foreach (XmlNode node in recordNodeList)
                    {
                        string dateSubmitted = node["DateSubmitted"].InnerText;
                        string status = node["Status"].InnerText;
                        string id = node["GUID"].InnerText;
                        string message = node["Message"].InnerText;
                        string destination = node["Destination"].InnerText;
                        string received = node["DateReceived"].InnerText;
                        addRow(status, dateSubmitted, id, message, destination, received);
                    }

                    XmlNodeList reportPageList = doc.GetElementsByTagName("ReportPage");
                    // Paging values are stored exactly as in the other two workers, so Next and
                    // Prev can continue this report through Paged.
                    for (int n = 0; n < reportPageList.Count; n++)
                    {
                        rep = reportPageList[n].Attributes["ReportID"].Value;
                        page = reportPageList[n].Attributes["Page"].Value;
                        recordCount = reportPageList[n].Attributes["TotalItems"].Value;
                        TotalRecordCount = 100;
                        currentRecordCount = 1;
                        totalPageCount = Convert.ToInt32((getPageCount(recordCount)));
                    }
                }
            }
            catch  (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 

        }

        /// <summary>
        /// Completion for the reference report. It sets the empty-report label, fills the progress
        /// bar and re-enables the controls. It does not call showRecordDetails, so lblPage and
        /// lblRecordCount keep the empty text that resetValues gave them.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Reference(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) { MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error);
                }
                else
                {
                    error = "";
                    errorLoad(error);
                }
                progressbarLoad(100);
                // Through buttonLoad this may still enable Next when TotalItems is above 100.
                enable();
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
            UseWaitCursor = false;
        }

        /// <summary>
        /// Wraps a copy of workTable, which keeps its "Reports" name, in a new DataSet. The export
        /// therefore works on its own snapshot. If copying fails, the error is logged and an empty
        /// DataSet is returned.
        /// </summary>
        private DataSet getData()
        {
            DataSet returnSet = new DataSet();
            try
            {
                returnSet.Tables.Add(workTable.Copy());
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }

            return returnSet;
        }
        /// <summary>
        /// Asks for a file path with .xlsx as the default filter, then passes the copied report
        /// table and that path to CreateExcelFile.CreateExcelDocument.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {

            saveFileDialog1.FileName = "jalneliaReport.xlsx";
            saveFileDialog1.Filter = "Excel 2007 files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            // OverwritePrompt makes the dialog ask before an existing file is replaced.
            saveFileDialog1.OverwritePrompt = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string saveFilePath = saveFileDialog1.FileName;

                // The copy is taken when the user confirms, so it holds every row currently
                // listed.
                DataSet dataSet = getData();
                try
                {                    
                    CreateExcelFile.CreateExcelDocument(dataSet, saveFilePath);
                }
                catch (Exception ex) 
                {

                    ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); 
                    // A failed export is logged and its message is shown. The return skips the
                    // rest of the handler.
                    MessageBox.Show("Couldn't create Excel file." + "\r\n" + "Exception: " + ex.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                dataSet = null;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

       

        /// <summary>
        /// Requests the next page of the current report through Paged. It clears the list,
        /// increments page, marks the direction as forward and starts bgWorker_DoWork_Paged.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try{

                btnPrev.Enabled = false;
                btnNext.Enabled = false;
                lblError.Visible = false;
                lblPage.Text = "";
                lblRecordCount.Text = "";
                if (lstReports.Items.Count > 0)
                {
                    lstReports.Items.Clear();
                }
                // While a worker is running, the list has already been cleared above, and only the
                // wait message is shown.
                if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
                {
                    error = "Please wait for previous request to complete.";
                    errorLoad(error);
                }
                else
                {
                    error = "";
                    errorLoad(error);
                    // page is stored as text. For example, "2" becomes 3, which becomes "3".
                    int val = Convert.ToInt32(page);
                    val++;
                    page = val.ToString();
                    // This is set directly rather than through progressbarLoad, because this
                    // handler already runs on the UI thread.
                    prgReportLoad.Value = 0;
                    lblError.Text = "Loading please wait ...";
                    prevPageClick = false;
                    nextPageClick = true;
                    disable();

                    BackgroundWorker bgWorker = new BackgroundWorker();

                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Paged);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Paged);
                    bgWorker.RunWorkerAsync();
                }
            }
            catch ( Exception ex ) { ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); }
        }       

        /// <summary>
        /// Worker for Next and Prev. It calls Paged with type 13 and the stored rep and page, then
        /// adds each Record of the reply. Parse errors after the call are not caught here, so they
        /// reach the completion handler as e.Error.
        /// </summary>
        private void bgWorker_DoWork_Paged(object sender, DoWorkEventArgs e)
        {

            // Paged fills GUID by ref, but the value is not used after the call.
            string GUID = null;
            UseWaitCursor = true;
             CommonFiles.ukSimpleReport.Report simpleUK = new CommonFiles.ukSimpleReport.Report();

            try
            {
                simpleUK.Proxy = System.Net.WebRequest.DefaultWebProxy;
                simpleUK.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                // rep and page must already be set by one of the three report workers. Before that
                // they are empty and "1".
                ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Report :: Paged.Report Type :13 ,Report ID : " + rep + " ,Page :" + page, username);
                xml = simpleUK.Paged(username, password, 13, rep, page, ref GUID, ref resultText, ref code);
                ApplicationLogger.Log(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Web service Result : " + resultText + " code :" + code, username);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty);
                MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // xml still holds the previous page, which must not be shown as this one.
                return;
            }
            XmlDocument doc = new XmlDocument();
            // LoadXml and the node lookups below sit outside any try. Their exceptions end the
            // worker and show up in e.Error.
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;

            XmlNodeList nodeList = root.SelectNodes("//ResponseData");
            foreach (XmlNode node in nodeList)
            {
                result = node["Result"].InnerText;
            }
            SucessResult(result);
            // The empty-report test here only sets the label. The completion handler makes its own
            // test of result.
            if (result == "0 records were returned" || result == null || result == "")
            {
                error = "0 Results were returned";
                errorLoad(error);
            }
            else
            {
                result = "";

                XmlNodeList recordNodeList = root.SelectNodes("//Record");
                foreach (XmlNode node in recordNodeList)
                {
                    string dateSubmitted = node["DateSubmitted"].InnerText;
                    string status = node["Status"].InnerText;
                    string id = node["GUID"].InnerText;
                    string message = node["Message"].InnerText;
                    string destination = node["Destination"].InnerText;
                    string received = node["DateReceived"].InnerText;
                    addRow(status, dateSubmitted, id, message, destination, received);
                }
            }
        }

        /// <summary>
        /// Completion for Next and Prev. It reports e.Error, sets the result label, fills the
        /// progress bar, recalculates the range through showRecordDetails using the direction
        /// flags, and re-enables the controls.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Paged(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If this runs off the UI thread, it re-runs itself there through Invoke and
                // returns.
                if (lstReports.InvokeRequired)
                {
                    this.Invoke(new CompletedDelegate(bgWorker_RunWorkerCompleted_Paged), new object[] { sender, e });
                    return;
                }
                // Exceptions thrown while parsing the page, which the Paged worker does not catch,
                // are shown here.
                if (e.Error != null) { MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                if (result == "0 records were returned" || result == null || result == "")
                {
                    error = "0 Results were returned";
                    errorLoad(error);
                    lblError.Visible = true;
                }
                else
                {
                    error = "";
                    errorLoad(error);
                }
                progressbarLoad(100);
                // The direction flag set by the button is still set at this point, so
                // showRecordDetails moves the range one page.
                showRecordDetails();
                enable();
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
            // This is outside the try so the wait cursor is always cleared.
            UseWaitCursor = false;
        }

        /// <summary>
        /// Requests the previous page. It mirrors btnNext_Click, but decrements page and sets
        /// prevPageClick.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            try{
           
            if (lstReports.Items.Count > 0)
            {
                lstReports.Items.Clear();
            }

            btnPrev.Enabled = false;
            btnNext.Enabled = false;
            lblPage.Text = "";
            lblRecordCount.Text = "";
            // A request starts only when the progress bar reads 0 or 100.
            if (prgReportLoad.Value != 100 && prgReportLoad.Value != 0)
            {
                error = "Please wait for previous request to complete.";
                errorLoad(error);
            }
            else             
            {
                error = "";
                errorLoad(error);
                int val = Convert.ToInt32(page);
                // A page of 0 is left unchanged. Any other value is reduced by one, for example
                // "3" becomes "2". buttonLoad enables Prev only when page is above 1.
                if (val == 0){}
                else{ val--; page = val.ToString(); }
                lblError.Text = "Loading please wait ...";
                prevPageClick = true;
                nextPageClick = false;
                disable();
                // progressbarLoad sets the bar to 0, and addRow then raises it again as rows
                // arrive.
                progressbarLoad(0);

                BackgroundWorker bgWorker = new BackgroundWorker();

                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Paged);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Paged);
                bgWorker.RunWorkerAsync();
            }
            }
            catch ( Exception ex ) { ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); }
        }

        /// <summary>
        /// Turns off the four report links and the run and Prev buttons. Both helpers marshal to
        /// the UI thread themselves.
        /// </summary>
        private void disable()
        {
            try
            {
                labelLoad(false);
                buttonLoad(false);
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }
        /// <summary>
        /// Turns the report links and run buttons back on. buttonLoad then decides Next and Prev
        /// from the paging state.
        /// </summary>
        private void enable()
        {
            try
            {
                labelLoad(true);
                buttonLoad(true);
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }

        /// <summary>
        /// Sets the bar on the UI thread, using a synchronous Invoke when called from a worker. A
        /// value outside 0 to 100 throws, and the catch logs it.
        /// </summary>
        public void progressbarLoad(int value)
        {
            try
            {
                if (prgReportLoad.InvokeRequired)
                {
                    this.Invoke(new ProgressBarDelegate(progressbarLoad), new object[] { value });
                    return;
                }
                prgReportLoad.Value = value;
            }
            catch ( Exception ex ) { ApplicationLogger.ErrorLog( this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty ); } 
        }

        /// <summary>
        /// Enables or disables the four report links together. Any one of the four checks is enough
        /// to re-dispatch the whole call to the UI thread.
        /// </summary>
        public void labelLoad(bool value)
        {
            try
            {
                if (lblToday.InvokeRequired)
                {
                    this.Invoke(new LabelDelegate(labelLoad), new object[] { value });
                    return;
                }
                if (lblYesterday.InvokeRequired)
                {
                    this.Invoke(new LabelDelegate(labelLoad), new object[] { value });
                    return;
                }
                if (lblThisMonth.InvokeRequired)
                {
                    this.Invoke(new LabelDelegate(labelLoad), new object[] { value });
                    return;
                }
                if (lblLastMonth.InvokeRequired)
                {
                    this.Invoke(new LabelDelegate(labelLoad), new object[] { value });
                    return;
                }
                // These writes run only on the UI thread. Any off-thread call has already returned
                // above.
                lblToday.Enabled = value;
                lblYesterday.Enabled = value;
                lblThisMonth.Enabled = value;
                lblLastMonth.Enabled = value;
            
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }
        /// <summary>
        /// Sets the run buttons, and when value is true, sets Next and Prev from recordCount, page
        /// and totalPageCount. Off the UI thread it re-invokes itself through Invoke.
        /// </summary>
        public void buttonLoad(bool value)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    if (btnRunReference.InvokeRequired)
                    {
                        this.Invoke(new ButtonDelegate(buttonLoad), new object[] { value });
                        return;
                    }
                    if (btnRunDate.InvokeRequired)
                    {
                        this.Invoke(new ButtonDelegate(buttonLoad), new object[] { value });
                        return;
                    }
                    if (btnPrev.InvokeRequired)
                    {
                        this.Invoke(new ButtonDelegate(buttonLoad), new object[] { value });
                        return;
                    }
                    if (btnNext.InvokeRequired)
                    {
                        this.Invoke(new ButtonDelegate(buttonLoad), new object[] { value });
                        return;
                    }
                }
                else
                {
                    btnRunReference.Enabled = value;
                    btnRunDate.Enabled = value;
                    // Disabling also turns Prev off. Next is left as it is, so callers that
                    // disable also clear it themselves.
                    if (!value)
                    {
                        btnPrev.Enabled = value;
                        btnRunDate.Enabled = value;
                    }
                }
                // Example: TotalItems 250 gives 3 pages. On page 1, Next is on and Prev is off. On
                // page 2, both are on. On page 3, Next is off and Prev is on. With TotalItems 80,
                // Next stays off.
                if (lstReports.Items.Count >= 1 && value)
                {
                    // TotalItems must parse as an integer. Otherwise the catch logs the error and
                    // both paging buttons keep their state.
                    if (Convert.ToInt32(recordCount) > 100)
                        btnNext.Enabled = true;
                    else
                        btnNext.Enabled = false;

                    if (Convert.ToInt32(page) == totalPageCount)
                        btnNext.Enabled = false;

                    if (Convert.ToInt32(page) > 1)
                        btnPrev.Enabled = true;
                    else
                        btnPrev.Enabled = false;
                }
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); }
        }

        /// <summary>
        /// Shows the given text in lblError and makes it visible, on the UI thread. An empty string
        /// leaves the label visible but blank.
        /// </summary>
        public void errorLoad(string error)
        {
            try
            {
                if (lblError.InvokeRequired)
                {
                    this.Invoke(new ErrorDelegate(errorLoad), new object[] { error });
                    return;
                }
                lblError.Text = error;
                lblError.Visible = true;
            }
            catch (Exception ex) { ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, string.Empty); } 
        }

        /// <summary>
        /// Validates after the calendar closes, so a reversed range is caught and reset before the
        /// date button is used.
        /// </summary>
        private void dtpFrom_CloseUp(object sender, EventArgs e)
        {
            ValidateDate();
        }

        /// <summary>
        /// Same check when the To picker's calendar closes.
        /// </summary>
        private void dtpTo_CloseUp(object sender, EventArgs e)
        {
            ValidateDate();
        }

        /// <summary>
        /// Parses both pickers' text, which uses the custom format "dd MMM yyyy HH:mm", with
        /// Convert.ToDateTime under the current culture. Equal dates count as valid. A reversed
        /// range resets both pickers to now and returns false, and a parse failure shows its
        /// message and returns false.
        /// </summary>
        private bool ValidateDate()
        {
            bool valid = false;
            try
            {
                DateTime from = Convert.ToDateTime(dtpFrom.Text);
                DateTime to = Convert.ToDateTime(dtpTo.Text);
                if (from <= to)
                {
                    valid = true;
                }
                else
                {
                    dtpFrom.Value = System.DateTime.Now;
                    dtpTo.Value = System.DateTime.Now;
                    MessageBox.Show("From Date Must be Less Than To Date", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error); } 
            return valid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal is explicit. The base
            // form then disposes its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(report));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lstReports = new System.Windows.Forms.ListView();
            this.clmDateSubmitted = new System.Windows.Forms.ColumnHeader();
            this.clmStatus = new System.Windows.Forms.ColumnHeader();
            this.clmId = new System.Windows.Forms.ColumnHeader();
            this.clmMessage = new System.Windows.Forms.ColumnHeader();
            this.clmDestination = new System.Windows.Forms.ColumnHeader();
            this.clmReceived = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.lblToday = new System.Windows.Forms.LinkLabel();
            this.lblYesterday = new System.Windows.Forms.LinkLabel();
            this.lblThisMonth = new System.Windows.Forms.LinkLabel();
            this.lblLastMonth = new System.Windows.Forms.LinkLabel();
            this.prgReportLoad = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRunDate = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRef = new System.Windows.Forms.TextBox();
            this.btnRunReference = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.lblPage = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1065, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::CommonFiles.Properties.Resources.disk;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::CommonFiles.Properties.Resources.door_out;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // lstReports
            // 
            this.lstReports.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmDateSubmitted,
            this.clmStatus,
            this.clmId,
            this.clmMessage,
            this.clmDestination,
            this.clmReceived});
            this.lstReports.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstReports.FullRowSelect = true;
            this.lstReports.GridLines = true;
            this.lstReports.Location = new System.Drawing.Point(12, 31);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new System.Drawing.Size(868, 383);
            this.lstReports.TabIndex = 1;
            this.lstReports.UseCompatibleStateImageBehavior = false;
            this.lstReports.View = System.Windows.Forms.View.List;
            // 
            // clmDateSubmitted
            // 
            this.clmDateSubmitted.Text = "Date Submitted";
            this.clmDateSubmitted.Width = 140;
            // 
            // clmStatus
            // 
            this.clmStatus.Text = "Status";
            this.clmStatus.Width = 75;
            // 
            // clmId
            // 
            this.clmId.Text = "Reference";
            this.clmId.Width = 150;
            // 
            // clmMessage
            // 
            this.clmMessage.Text = "Message";
            this.clmMessage.Width = 265;
            // 
            // clmDestination
            // 
            this.clmDestination.Text = "Destination";
            this.clmDestination.Width = 90;
            // 
            // clmReceived
            // 
            this.clmReceived.Text = "Date Received";
            this.clmReceived.Width = 140;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(885, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Reports";
            // 
            // lblToday
            // 
            this.lblToday.AutoSize = true;
            this.lblToday.BackColor = System.Drawing.Color.Transparent;
            this.lblToday.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToday.Location = new System.Drawing.Point(886, 61);
            this.lblToday.Name = "lblToday";
            this.lblToday.Size = new System.Drawing.Size(137, 16);
            this.lblToday.TabIndex = 3;
            this.lblToday.TabStop = true;
            this.lblToday.Text = "Messages Sent Today";
            this.lblToday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblToday_LinkClicked);
            // 
            // lblYesterday
            // 
            this.lblYesterday.AutoSize = true;
            this.lblYesterday.BackColor = System.Drawing.Color.Transparent;
            this.lblYesterday.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYesterday.Location = new System.Drawing.Point(886, 78);
            this.lblYesterday.Name = "lblYesterday";
            this.lblYesterday.Size = new System.Drawing.Size(161, 16);
            this.lblYesterday.TabIndex = 4;
            this.lblYesterday.TabStop = true;
            this.lblYesterday.Text = "Messages Sent Yesterday";
            this.lblYesterday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblYesterday_LinkClicked);
            // 
            // lblThisMonth
            // 
            this.lblThisMonth.AutoSize = true;
            this.lblThisMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblThisMonth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThisMonth.Location = new System.Drawing.Point(886, 94);
            this.lblThisMonth.Name = "lblThisMonth";
            this.lblThisMonth.Size = new System.Drawing.Size(167, 16);
            this.lblThisMonth.TabIndex = 5;
            this.lblThisMonth.TabStop = true;
            this.lblThisMonth.Text = "Messages Sent This Month";
            this.lblThisMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblThisMonth_LinkClicked);
            // 
            // lblLastMonth
            // 
            this.lblLastMonth.AutoSize = true;
            this.lblLastMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblLastMonth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastMonth.Location = new System.Drawing.Point(886, 110);
            this.lblLastMonth.Name = "lblLastMonth";
            this.lblLastMonth.Size = new System.Drawing.Size(168, 16);
            this.lblLastMonth.TabIndex = 6;
            this.lblLastMonth.TabStop = true;
            this.lblLastMonth.Text = "Messages Sent Last Month";
            this.lblLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLastMonth_LinkClicked);
            // 
            // prgReportLoad
            // 
            this.prgReportLoad.Location = new System.Drawing.Point(886, 391);
            this.prgReportLoad.Name = "prgReportLoad";
            this.prgReportLoad.Size = new System.Drawing.Size(170, 23);
            this.prgReportLoad.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(885, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "Custom Date";
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "dd MMM yyyy HH:mm";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(886, 184);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(170, 20);
            this.dtpFrom.TabIndex = 9;
            this.dtpFrom.CloseUp += new System.EventHandler(this.dtpFrom_CloseUp);
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "dd MMM yyyy HH:mm";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(887, 223);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(170, 20);
            this.dtpTo.TabIndex = 10;
            this.dtpTo.CloseUp += new System.EventHandler(this.dtpTo_CloseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(889, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "From:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(889, 207);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "To:";
            // 
            // btnRunDate
            // 
            this.btnRunDate.BackColor = System.Drawing.Color.Transparent;
            this.btnRunDate.FlatAppearance.BorderSize = 0;
            this.btnRunDate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRunDate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRunDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRunDate.Image = ((System.Drawing.Image)(resources.GetObject("btnRunDate.Image")));
            this.btnRunDate.Location = new System.Drawing.Point(1005, 249);
            this.btnRunDate.Name = "btnRunDate";
            this.btnRunDate.Size = new System.Drawing.Size(52, 25);
            this.btnRunDate.TabIndex = 16;
            this.btnRunDate.UseVisualStyleBackColor = false;
            this.btnRunDate.Click += new System.EventHandler(this.btnRunDate_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(888, 284);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 19);
            this.label5.TabIndex = 14;
            this.label5.Text = "By Reference";
            // 
            // txtRef
            // 
            this.txtRef.Location = new System.Drawing.Point(886, 321);
            this.txtRef.Name = "txtRef";
            this.txtRef.Size = new System.Drawing.Size(170, 20);
            this.txtRef.TabIndex = 15;
            // 
            // btnRunReference
            // 
            this.btnRunReference.BackColor = System.Drawing.Color.Transparent;
            this.btnRunReference.FlatAppearance.BorderSize = 0;
            this.btnRunReference.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRunReference.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRunReference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRunReference.Image = ((System.Drawing.Image)(resources.GetObject("btnRunReference.Image")));
            this.btnRunReference.Location = new System.Drawing.Point(1005, 360);
            this.btnRunReference.Name = "btnRunReference";
            this.btnRunReference.Size = new System.Drawing.Size(52, 25);
            this.btnRunReference.TabIndex = 16;
            this.btnRunReference.UseVisualStyleBackColor = false;
            this.btnRunReference.Click += new System.EventHandler(this.btnRunReference_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(805, 420);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 25);
            this.btnNext.TabIndex = 19;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.FlatAppearance.BorderSize = 0;
            this.btnPrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrev.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.Location = new System.Drawing.Point(12, 420);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 25);
            this.btnPrev.TabIndex = 20;
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Maroon;
            this.lblError.Location = new System.Drawing.Point(325, 424);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 16);
            this.lblError.TabIndex = 21;
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.BackColor = System.Drawing.Color.Transparent;
            this.lblPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPage.ForeColor = System.Drawing.Color.Maroon;
            this.lblPage.Location = new System.Drawing.Point(701, 424);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(0, 16);
            this.lblPage.TabIndex = 23;
            this.lblPage.Visible = false;
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.AutoSize = true;
            this.lblRecordCount.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordCount.ForeColor = System.Drawing.Color.Maroon;
            this.lblRecordCount.Location = new System.Drawing.Point(105, 424);
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new System.Drawing.Size(143, 16);
            this.lblRecordCount.TabIndex = 24;
            this.lblRecordCount.Text = "Record Count : 0 / 0";
            // 
            // report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1065, 453);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnRunReference);
            this.Controls.Add(this.txtRef);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnRunDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.prgReportLoad);
            this.Controls.Add(this.lblLastMonth);
            this.Controls.Add(this.lblThisMonth);
            this.Controls.Add(this.lblYesterday);
            this.Controls.Add(this.lblToday);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstReports);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "report";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "jalnelia Report";
            this.Load += new System.EventHandler(this.report_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// ReportID from the last ReportPage element read by any report worker. Paged uses it to
        /// fetch further pages. Being static, it is shared by every open report form.
        /// </summary>
        private static string rep = String.Empty;
        /// <summary>
        /// Current page number held as text. It starts at "1", is replaced by each reply's Page
        /// attribute, and is stepped by Next and Prev. It is static like rep.
        /// </summary>
        private static string page = "1";

    }
}
