/*
 * A Windows Forms window that sends messages through service client classes, with a basic panel
 * and an advanced panel that adds a schedule time, a reference and a list of stock messages. Each
 * send button checks the destination and text boxes, disables the input controls and runs
 * bgWorker_DoWork on a BackgroundWorker. That method splits txtDest on ';', builds parallel type,
 * source and destination arrays and passes them to the Send call of ukMessage.Message in batches,
 * and bgWorker_RunWorkerCompleted then reports the result and re-enables the controls. The fields
 * code and resultText hold the outcome of whichever service call ran last, and username and
 * password are filled at Load before any call. The status-bar counter shows the characters left
 * and the part count for whichever message box the visible panel holds, and a message can be saved
 * to a small XML file and reopened from it.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Linq;
using System.Drawing;
using System.IO.Compression;
using System.Net.Cache;
using CommonFiles.ukMessage;
using CommonFiles.ukContact;
using CommonFiles.ukGroup;
using CommonFiles.ukFixedMessage;
using CommonFiles.ukAccount;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;

namespace CommonFiles
{
    /// <summary>
    /// The class derives from Form directly. saveMessage, openMessage and showAddressBook are
    /// virtual, so a subclass can change how messages are saved, opened and how the address book is
    /// shown.
    /// </summary>
    public class SendMessagedbe : Form
    {
        public balanceForm balance;
        /// <summary>
        /// Holds 1 for individual mode and 0 for group mode. btnAddressBook_Click is the only shown
        /// writer.
        /// </summary>
        public int isIndv = 0;
        public addressBook addressBook;
        public addressBookOutlook addressBookOutlook;
        /// <summary>
        /// Passed by ref to every service call, so each call overwrites it. The completion handlers
        /// show it, and a send that throws replaces it with the exception message.
        /// </summary>
        private string resultText = "";
        /// <summary>
        /// This array and the other 100-slot arrays are passed by ref to the service List calls.
        /// </summary>
        private string[][] contactList = new string[100][];
        /// <summary>
        /// Starts empty, so until some call writes "00" into it, the send completion takes the
        /// failure branch.
        /// </summary>
        private string code = "";
        /// <summary>
        /// Replaced on Load by the value from m.
        /// </summary>
        private string username = Properties.Settings.Default.username.ToString();
        private string password = "";
        /// <summary>
        /// Shared by the contact, group and fixed-message list workers. Each one overwrites it with
        /// the returned text and then parses it.
        /// </summary>
        private string xml ="";
        private string[][] fixedMessages = new string[100][];
        /// <summary>
        /// Path of the last file saved or opened. While it is null, saveMessage shows the save
        /// dialog instead of writing straight away.
        /// </summary>
        private string filename;
        /// <summary>
        /// Send time for the advanced panel. It is set from dtpScheduled at each flush and from
        /// DateToSend when a file is opened.
        /// </summary>
        private DateTime scheduledTime;
        private string[][] groupList = new string[100][];
        /// <summary>
        /// Only the keys are read in the group send branch. Each key is compared with a whole entry
        /// of txtDest.
        /// </summary>
        public Dictionary<string, int> GroupContactList = new Dictionary<string, int>();
        /// <summary>
        /// Filled by ref by GetBalance together with offPeakBalance, and shown by
        /// bgWorker_RunWorkerCompleted_Balance. Both start at zero.
        /// </summary>
        private decimal anyTimeBalance = 0.0M;
        private decimal offPeakBalance = 0.0M;
        /// <summary>
        /// Index just past the last destination already flushed in the current send.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Rows are removed after the final batch of a send.
        /// </summary>
        public DataTable DtGroupDBContacts = new DataTable();
        public bool defaultaddressbook;
        /// <summary>
        /// This is static, so every instance of this form shares it.
        /// </summary>
        public static int messagecount= 0;
        public main m = new main();

        /// <summary>
        /// Holds the tooltip component, so Dispose releases it with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem vIEWToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem balanceToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        protected SaveFileDialog saveFileDialog1;
        protected OpenFileDialog openFileDialog1;
        private Panel pnlBasics;
        private Label label2;
        private RadioButton rdoGroups;
        private RadioButton rdoIndv;
        private Button btnReports;
        private TextBox txtMessage;
        private Panel pnlAdvanced;
        private DateTimePicker dtpScheduled;
        private Label label3;
        private Button btnSendAdvanced;
        private Label label1;
        private ComboBox cboFixed;
        private TextBox txtMessage1;
        private Panel pnlAddressBook;
        public TextBox txtDest;
        private TextBox txtReference;
        private Label label4;
        private Button btnNormal;
        private Button button1;
        private ToolStripSeparator toolStripSeparator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslblCount;
        private Button sendBasic;
        private Button btnAddressBook;
        private Button btnAddFixedMsg;
        private ToolTip addFixedTooltip;
        private Label label5;
        private Label label6;
        private ToolStripStatusLabel tsslblMessage;

        public SendMessagedbe()
        {
            try
            {
                InitializeComponent();
                // These column names must match the ones read in bgWorker_DoWork: "GroupName",
                // "DestinationType" and "Destination".
                DtGroupDBContacts.Columns.Add("GroupName");
                DtGroupDBContacts.Columns.Add("DestinationType");
                DtGroupDBContacts.Columns.Add("Destination");
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void sendMsg_Click(object sender, System.EventArgs e)
        {

        }

        private void submitMsg_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Controls stay disabled until bgWorker_RunWorkerCompleted calls EnableControl.
                DisableControl();
                // A fresh BackgroundWorker is made for each send, so its handlers are attached
                // exactly once and the worker is dropped after it completes.
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                // RunWorkerAsync returns at once. The rest of the send runs in bgWorker_DoWork,
                // and the result arrives in bgWorker_RunWorkerCompleted on the thread that started
                // it.
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Function to send single/multiple messages.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This runs on a worker thread, so the controls are set and read on the UI thread.
                string destText = "", messageText = "", messageText1 = "", referenceText = "";
                this.Invoke(new EventHandler((s, x) =>
                {
                    // The left margin moves the status text across the strip. The hover handlers
                    // set their own margins the same way.
                    tsslblMessage.Margin = new Padding(180, 3, 0, 2);
                    tsslblMessage.Text = "Sending message please wait...";
                    this.UseWaitCursor = true;
                    destText = txtDest.Text; messageText = txtMessage.Text; messageText1 = txtMessage1.Text; referenceText = txtReference.Text;
                }));

                // sent, anyTime and offPeak are filled by ref by each Send. Of the three, only
                // sent is read afterwards, when it is copied into messagecount.
                int sent = 0;
                decimal anyTime = 0.0M, offPeak = 0.0M;
                

                // Entries are separated by ';'. A trailing ';' yields an empty final entry. The
                // click handlers refuse an empty txtDest before this worker starts.
                string[] destinations = destText.Split(';');
                // TypeList, sourceTypeList and destList are appended together, one item each per
                // accepted destination. That keeps a single index describing one destination
                // across the three arrays handed to Send.
                List<string> TypeList = new List<string>();
                List<string> sourceTypeList = new List<string>();
                List<string> destList = new List<string>();
                // Entries are flushed to the service in batches of maxDests. count holds the entries
                // already flushed. A flush happens when the batch from count to j is full or j is
                // the last index. With three entries, the single Send happens at j = 2. count then
                // becomes 3, which equals Length, so the loop ends and count returns to 0.
                int maxDests = 999;
                for (int j = 0; j < destinations.Length; j++)
                {
                    // Reset for every entry, so the name taken from a GroupContactList key belongs
                    // to this entry only.
                    string SplitedGroupname=string.Empty;
                     int type = 0;
                    
                    // for groups
                    if (rdoGroups.Checked)
                    {
                        // Get the collected list
                        if(GroupContactList.Count!=0)
                        {
                            // Assigning the entries in the loop since individual numbers added will override the existing entry.
                            foreach (KeyValuePair<string, int> entry in GroupContactList)
                            {
                                string val = entry.Key;
                                // Entries typed or joined with "; " keep a leading space, so the
                                // entry is trimmed before the exact match.
                                if (destinations[j].Trim().Equals(val))
                                {
                                    if (!destList.Contains(val))
                                    {
                                        // Source type "2" marks an entry taken from
                                        // GroupContactList. Entries from database rows and typed
                                        // individual addresses use "1".
                                        sourceTypeList.Add("2");
                                        // Keys have the form "Name(Type)". For "Friends(SMS)",
                                        // SplitedGroupname is "Friends" and the type is 2, and the
                                        // name without the bracket is what gets sent.
                                        type = getMessageType(val, out SplitedGroupname);
                                        // Mesage Type
                                        TypeList.Add(type.ToString());
                                        destList.Add(SplitedGroupname);
                                    }
                                }
                            }
                        }
                        // for DB contacts
                        if(DtGroupDBContacts.Rows.Count > 0)
                        {
                            // Get the list from the Database
                            foreach (DataRow row in DtGroupDBContacts.Rows)
                            {
                                // The row's columns are the three added in the constructor, and
                                // each value is read as text.
                                string groupName = row["GroupName"].ToString();
                                // This is a substring test, not equality. Every row whose
                                // GroupName occurs anywhere in the entry is picked up, and each
                                // row is checked against every entry.
                                if(destinations[j].Contains(groupName))
                                {
                                    getMessageType(row["Destination"].ToString(), out SplitedGroupname);
                                    // row["Destination"] is an object, so this resolves to the
                                    // LINQ Contains with T as object. String values still compare
                                    // by content through Equals.
                                    if (!destList.Contains(row["Destination"]))
                                    {
                                        sourceTypeList.Add("1");
                                        // The row's own DestinationType string is used as the type
                                        // code here, rather than the value parsed from the entry.
                                        TypeList.Add(row["DestinationType"].ToString());
                                        destList.Add(row["Destination"].ToString());
                                    }
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // Individual mode chooses the type from the text alone. Anything
                        // containing '@' is sent as type 1 (email), and everything else as type 2
                        // (SMS).
                        if (destinations[j].Contains("@"))
                        {
                            // The type and source are added before the destination, so the three
                            // lists stay the same length for this entry.
                            TypeList.Add("1");
                            sourceTypeList.Add("1");
                        }
                        else if (!destinations[j].Contains("@"))
                        {
                            TypeList.Add("2");
                            sourceTypeList.Add("1");
                        }

                        // This strips the display form down to the bracketed part, so "Ann
                        // (12345)" is sent as "12345". Plain entries pass through unchanged.
                        destinations[j] = getRecipientDetailsOnly(destinations[j]);
                        // The stripped value also replaces the entry in destinations, but only
                        // destList is sent.
                        destList.Add(destinations[j]);
                    }

                    // count is a field, not a local. It returns to 0 through the break below, which
                    // the last flush always reaches.
                    if (j - count == maxDests-1 || j == (destinations.Length - 1))
                    {
                        // count marks where the next batch starts. With 1,000 entries, the first
                        // flush happens at j = 998 and sets count to 999, and the second happens
                        // at j = 999 and sets count to 1,000.
                        count = j + 1;
                       
                            // Send takes arrays, so the lists are copied at this point.
                            string[] dests = destList.ToArray();
                            string[] types = TypeList.ToArray();
                            string[] sourceType = sourceTypeList.ToArray();
                            // scheduledTime is refreshed from the picker on every flush; openMessage
                            // sets the picker as well as this field.
                            scheduledTime = dtpScheduled.Value;

                            // A new service client is built for every batch.
                            ukMessage.Message message = new ukMessage.Message();
                            // Every service call on this form uses the system default proxy. Only
                            // this call sets the proxy credentials to the logged-on Windows
                            // user's.
                            message.Proxy = System.Net.WebRequest.DefaultWebProxy;
                            message.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;

                            // Basic Screen
                            if (pnlAdvanced.Visible == false)
                            {
                                    // Basic sends pass DateTime.UtcNow as the time and null as the
                                    // reference, so the picker and txtReference are not used on
                                    // this path.
                                    try
                                    {
                                        message.Send(username, password, types, sourceType, dests, messageText, DateTime.UtcNow, null, null, ref sent, ref anyTime, ref offPeak, ref resultText, ref code);
                                        // messagecount is overwritten after each Send with the
                                        // sent value passed back by ref. The completion dialog
                                        // therefore shows the value from the last batch.
                                        messagecount = sent;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The completion handler must not read an earlier call's success.
                                        code = ""; resultText = ex.Message;
                                        ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                                        MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                            }
                            // Advanced Screen
                            else
                            {
                                    // An empty reference box is passed as null rather than as an
                                    // empty string.
                                    if (!referenceText.Equals(""))
                                    {
                                        try
                                        {
                                            // Unlike the basic branch, the time here is the picker
                                            // value read at this flush, not the current UTC time.
                                            message.Send(username, password, types, sourceType, dests, messageText1, scheduledTime, referenceText, null, ref sent, ref anyTime, ref offPeak, ref resultText, ref code);
                                            messagecount = sent;
                                        }
                                        catch (Exception ex)
                                        {
                                            code = ""; resultText = ex.Message;
                                            ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                                            MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // This is the same call as above, with null in place
                                            // of the reference.
                                            message.Send(username, password, types, sourceType, dests, messageText1, scheduledTime, null, null, ref sent, ref anyTime, ref offPeak, ref resultText, ref code);
                                            messagecount = sent;
                                        }
                                        catch (Exception ex)
                                        {
                                            code = ""; resultText = ex.Message;
                                            ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                                            MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                            }                        
                            // Clear the collection.
                            destList.Clear();
                    }

                    // Only the final flush clears DtGroupDBContacts. The rows collected for this
                    // send are dropped here, so the next group send starts from whatever the
                    // address book adds next.
                    if (count == destinations.Length)
                    {
                        DtGroupDBContacts.Rows.Clear();
                        count = 0;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions that the inner try blocks do not catch are logged here instead of
                // escaping. e.Error in the completion handler therefore stays null for them.
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// EnableControl and DisableControl list the same controls. This lets a completed send
        /// restore exactly what the start of the send disabled.
        /// </summary>
        private void EnableControl()
        {
            txtMessage.Enabled = true;
            txtMessage1.Enabled = true;
            txtDest.Enabled = true;
            sendBasic.Enabled = true;
            btnNormal.Enabled = true;
            btnReports.Enabled = true;
            btnSendAdvanced.Enabled = true;
            btnAddressBook.Enabled = true;
            btnAddFixedMsg.Enabled = true;
        }

        /// <summary>
        /// Called on the UI thread before a send worker starts. rdoIndv, rdoGroups, txtReference
        /// and cboFixed are not in the list, so they stay enabled during a send.
        /// </summary>
        private void DisableControl()
        {
            txtDest.Enabled = false;
            txtMessage.Enabled = false;
            txtMessage1.Enabled = false;
            sendBasic.Enabled = false;
            btnNormal.Enabled = false;
            btnReports.Enabled = false;
            btnSendAdvanced.Enabled = false;
            btnAddressBook.Enabled = false;
            btnAddFixedMsg.Enabled = false;
        }

        // Get the anything between () from group..
        private string getRecipientDetailsOnly(string recipientDetails)
        {
            // details starts as the input, so any path that skips both branches returns the input
            // unchanged.
            string details = recipientDetails;
            try
            {
                // A '(' keeps the text after it up to any ')'. A ')' alone keeps the text before
                // it, so "12345)" gives "12345".
                if (recipientDetails.Contains("("))
                {
                    // IndexOf finds only the first '('. For "a(b)(c)" the text after it is
                    // "b)(c)", and the cut below leaves "b".
                    details = recipientDetails.Substring(recipientDetails.IndexOf("(") + 1);
                    if (details.Contains(")"))
                    {
                        details = details.Substring(0, details.IndexOf(")"));
                    }
                    return details;
                }
                else if (recipientDetails.Contains(")"))
                {
                    details = recipientDetails.Substring(0, recipientDetails.IndexOf(")"));
                    return details;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
            return details;
        }

        // Get the type from the return result, whether email or sms..
        private int getMessageType(string groupName, out string SplitedGroupname)
        {
            // type stays 0 only when an exception is caught, for example on a null argument. Every
            // path that completes sets it to 1, 2 or 3.
            int type = 0;
            string strTypeMessage = groupName;
            SplitedGroupname = string.Empty;
            try
            {
                // For "Staff(Email)", SplitedGroupname is "Staff" and the type is 1. Without '('
                // the whole string is compared and SplitedGroupname stays empty. The match is
                // case-sensitive, so "sms" gives 3.
                if (strTypeMessage.Contains("("))
                {
                    // Any space before the bracket is kept, so "Friends (SMS)" gives "Friends "
                    // with a trailing space.
                    SplitedGroupname= strTypeMessage.Substring(0,strTypeMessage.IndexOf("("));
                    // For "Friends(SMS)" this leaves "SMS)", and the ')' is cut off just below.
                    strTypeMessage = strTypeMessage.Substring(strTypeMessage.IndexOf("(") + 1);
                    if (strTypeMessage.Contains(")"))
                    {
                        strTypeMessage =  strTypeMessage.Substring(0, strTypeMessage.IndexOf(")"));
                    }
                }
                if (strTypeMessage == "SMS")
                    type = 2;
                else if (strTypeMessage == "Email")
                    type = 1;
                else
                    type = 3;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
            return type;
        }

        /// <summary>
        /// A worker started from the UI thread raises this event back on that thread, so the
        /// controls can be set directly here.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A worker exception is shown first, and the success or failure dialog still
                // follows it.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                }

                // "00" is taken as success. code and resultText are shared with the contact,
                // fixed-message and balance calls on this form, so this reads whatever the last of
                // those calls wrote.
                if (code != "00")
                    MessageBox.Show(resultText, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(messagecount + " message(s) were sent.", "jalnelia - Message", MessageBoxButtons.OK,MessageBoxIcon.Information);

                // This removes the "Sending message please wait..." text that the worker put in
                // the status strip.
                tsslblMessage.Text = string.Empty;
                // Clear the controls.
                if (pnlAdvanced.Visible == false)
                    ClearBasicForm();
                else
                    ClearAdvancedForm();

                // This drops the wait cursor set inside the worker and brings back the controls
                // that the click handler disabled.
                this.UseWaitCursor = false;
                EnableControl();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Both message boxes and the destination box are cleared whichever panel is showing, and
        /// the schedule picker goes back to now.
        /// </summary>
        private void ClearBasicForm()
        {
            try
            {
                // Off the UI thread, each assignment is queued with BeginInvoke. The queued
                // delegates run in order, so the counter update comes after the boxes are emptied.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler((e, x) => { txtDest.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { txtMessage.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { txtMessage1.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { dtpScheduled.Value = DateTime.Now; }));
                    // With both boxes empty, the counter reads "160/1".
                    this.BeginInvoke(new EventHandler((e, x) => { tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts(); }));
                }
                else
                {
                    // On the UI thread, as when called from bgWorker_RunWorkerCompleted, the same
                    // five values are set directly in the same order.
                    txtDest.Text = "";
                    txtMessage.Text = "";
                    txtMessage1.Text = "";
                    dtpScheduled.Value = DateTime.Now;
                    tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// The steps are identical to ClearBasicForm. Neither method resets txtReference or
        /// cboFixed, so the reference and the chosen stock message survive a send.
        /// </summary>
        private void ClearAdvancedForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler((e, x) => { txtDest.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { txtMessage.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { txtMessage1.Text = ""; }));
                    this.BeginInvoke(new EventHandler((e, x) => { dtpScheduled.Value = DateTime.Now; }));
                    this.BeginInvoke(new EventHandler((e, x) => { tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts(); }));
                }
                else
                {
                    txtDest.Text = "";
                    txtMessage.Text = "";
                    txtMessage1.Text = "";
                    dtpScheduled.Value = DateTime.Now;
                    tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// The advanced panel starts hidden, so the counter and the send path both begin on
        /// txtMessage.
        /// </summary>
        private void SendMessage_Load(object sender, System.EventArgs e)
        {
            try
            {
                pnlBasics.Visible = true;
                pnlAddressBook.Visible = true;
                pnlAdvanced.Visible = false;
                // Credentials come from m once, at load. Every later service call on this form
                // uses these two fields.
                username = m.getUsername();
                password = m.getPassword();
                // Shows the counter at start. An empty box gives "160/1".
                setMessageText(txtMessage.Text);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }
        
        /// <summary>
        /// In individual mode this fetches the contact list, and in group mode the group list. Each
        /// arrives as XML text in xml and is walked by element name.
        /// </summary>
        private void bgWorker_DoWork_Address(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (rdoIndv.Checked)
                {
                    ukContact.Contact contact = new ukContact.Contact();
                    // The proxy credentials are taken from the default proxy itself, unlike the
                    // send path, which uses the logged-on Windows user's credentials.
                    contact.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    contact.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                    try
                    {
                        // contactList goes in by ref with its 100 slots, and xml receives the
                        // returned text.
                        xml = contact.List(username, password, ref contactList, ref resultText, ref code);
                    }
                    catch
                    {
                        MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xml);

                    XmlElement root = xmlDoc.DocumentElement;
                    // //Record selects Record elements at any depth in the document, not only the
                    // children of the root.
                    XmlNodeList nodeList = root.SelectNodes("//Record");

                    foreach (XmlNode node in nodeList)
                    {
                        // node["FirstName"] returns the first child element of that name. A Record
                        // without it gives null here, and the exception ends the loop in the outer
                        // catch.
                        string firstName = node["FirstName"].InnerText;
                        string lastName = node["LastName"].InnerText;
                        string phone = node["PhoneNumber"].InnerText;
                        
                        ListViewItem listItem = new ListViewItem(firstName);
                        listItem.SubItems.Add(lastName);
                        listItem.SubItems.Add(phone);
                    }
                }
                else if (rdoGroups.Checked)
                {
                    ukGroup.Group group = new ukGroup.Group();
                    group.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    group.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                    try
                    {
                        xml = group.List(username, password, ref groupList, ref resultText, ref code);
                    }
                    catch
                    {
                        MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xml);

                    XmlElement root = xmlDoc.DocumentElement;
                    // //Group matches Group elements at any depth, each expected to have a
                    // GroupName child.
                    XmlNodeList nodeList = root.SelectNodes("//Group");

                    foreach (XmlNode node in nodeList)
                    {
                        string groupName = node["GroupName"].InnerText;
                    }
                }
                else
                {
                    // This branch is reached only when neither radio button is checked.
                    MessageBox.Show("You must select the destination type.", "jalnelia - Message", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// DoWork catches its own exceptions, so this handler shows an error only for an exception
        /// that escapes that outer catch.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Address(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                pnlBasics.Visible = true;
                pnlAddressBook.Visible = false;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }

        }

        private void btnReports_Click(object sender, System.EventArgs e)
        {
            try
            {
                m.showReports();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                pnlBasics.Visible = true;
                pnlAddressBook.Visible = false;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// This copies the basic text into the advanced box and loads the fixed list, as
        /// btnNormal_Click_1 does, but it calls EnableControl and does not show pnlAdvanced.
        /// </summary>
        private void btnAdvanced_Click(object sender, System.EventArgs e)
        {
            try
            {
                EnableControl();
                txtMessage1.Text = txtMessage.Text;
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Fixed);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Fixed);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Appends one cboFixed item for each Message under a //FixedMessage element. Callers clear
        /// cboFixed first, or the list would repeat.
        /// </summary>
        private void bgWorker_DoWork_Fixed(object sender, DoWorkEventArgs e)
        {
            try
            {
                ukFixedMessage.FixedMessage fm = new ukFixedMessage.FixedMessage();
                fm.Proxy = System.Net.WebRequest.DefaultWebProxy;
                fm.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                try
                {
                    // fixedMessages goes in by ref with its 100 slots. xml takes the returned
                    // text, which the code below parses.
                    xml = fm.List(username, password, ref fixedMessages, ref resultText, ref code);
                }

                catch
                {
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);

                XmlElement root = xmlDoc.DocumentElement;
                // //FixedMessage finds these elements at any depth, and each one is expected to
                // have a Message child.
                XmlNodeList nodeList = root.SelectNodes("//FixedMessage");

                foreach (XmlNode node in nodeList)
                {
                    string message = node["Message"].InnerText;
                    // Each item goes through addFixedMessageItem, because this code runs off the
                    // UI thread and cboFixed belongs to that thread.
                    addFixedMessageItem(message);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// When called from a worker, this re-enters itself through a synchronous Invoke. Items are
        /// therefore added on the UI thread in XML order before the worker reads the next node.
        /// </summary>
        public void addFixedMessageItem(string fixedMessage)
        {
            try
            {
                if (this.cboFixed.InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run the nested call, which then takes
                    // the else branch because InvokeRequired is false there.
                    this.Invoke(new ComboBoxDelegate(addFixedMessageItem), new object[] { fixedMessage });
                }
                else
                {
                    cboFixed.Items.Add(fixedMessage);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }
        /// <summary>
        /// Must match addFixedMessageItem's signature for the Invoke call above.
        /// </summary>
        private delegate void ComboBoxDelegate(string fixedMessage);
        private void bgWorker_RunWorkerCompleted_Fixed(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// This starts the same worker as the basic button. bgWorker_DoWork tells the two apart by
        /// pnlAdvanced.Visible, not by which button was clicked.
        /// </summary>
        private void btnSendAdvanced_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The advanced panel validates txtMessage1, the box it sends.
                if (txtDest.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a destination", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtMessage1.Text.Length < 1)
                {
                    MessageBox.Show("You must enter some message text.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DisableControl(); 
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// The steps match button1_Click, except that pnlBasics is not made visible here.
        /// </summary>
        private void btnNormal_Click(object sender, System.EventArgs e)
        {
            try
            {
                pnlAdvanced.Visible = false;
                cboFixed.Items.Clear();
                txtMessage.Text = txtMessage1.Text;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void cboFixed_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing a stock message replaces the advanced text.
                txtMessage1.Text = cboFixed.SelectedItem.ToString();
                // Both branches end the same way, because the counter methods read the visible
                // panel's box themselves, whatever argument setMessageText receives.
                if (pnlAdvanced.Visible)
                {
                    setMessageText(txtMessage1.Text);
                    tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
                }
                else
                {
                    setMessageText(txtMessage.Text);
                    tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// A radio group raises CheckedChanged on the button being checked and on the one being
        /// cleared. Switching modes therefore runs both handlers, and each of them clears txtDest.
        /// </summary>
        private void rdoIndv_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the recipient mode empties the destination box, because each mode
                // parses the entries differently when sending.
                txtDest.Text = "";
                // The other mode's button is kept enabled and visible, so the user can always
                // switch back.
                txtDest.Enabled = true;
                rdoGroups.Enabled = true;
                rdoGroups.Visible = true;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void rdoGroups_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtDest.Text = "";
                txtDest.Enabled = true;
                rdoIndv.Enabled = true;
                rdoIndv.Visible = true;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// The checks and the worker start are the same as in sendBasic_Click, using txtMessage for
        /// the text check.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (txtDest.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a destination", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtMessage.Text.Length < 1)
                {
                    MessageBox.Show("You must enter some message text.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DisableControl();
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                login lo = new login();
                // Every open form is hidden rather than closed, this one included.
                closeAllWindows(); 
                lo.StartPosition = FormStartPosition.CenterScreen;
                lo.setUsernameFocus();
                // Set before the login screen is shown.
                SendMessage.userLoggedOut = true;
                m.showLogin();
            
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// With the default empty formName, only forms whose caption is empty are kept. Every other
        /// open form is hidden.
        /// </summary>
        protected void closeAllWindows(string formName = "")
        {
            try
            {
                Dictionary<int, Form> openForms = new Dictionary<int, Form>();
                // Cannot iterate through the application collection because 
                // it is resized when a new window is opened so we have to slowly
                // save the windows collection.
                // counter exists only to give each form a unique dictionary key.
                int counter = 1;
                foreach (Form frm in Application.OpenForms)
                {
                    // Forms whose caption equals formName are left visible.
                    if (formName != frm.Text)
                        openForms.Add(counter, frm);
                    // counter also advances for forms that are skipped, so the keys can have gaps.
                    // Only their uniqueness matters.
                    counter++;
                }

                // This is safe.
                foreach (KeyValuePair<int, Form> kvp in openForms)
                {
                    Form frm = kvp.Value;
                    // Hide keeps each form alive, so it can be shown again later without being
                    // rebuilt.
                    frm.Hide();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }

        }

        /// <summary>
        /// The advanced text is sent as a one-item array. The reply goes into resultText and the
        /// local id. code is not passed to Add, so it keeps whatever the last other call wrote.
        /// </summary>
        private void bgWorker_DoWork_AddFixedMessage(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string> fixedMessage = new List<string>();
                // The service takes an array, and a single message is sent.
                fixedMessage.Add(txtMessage1.Text);

                string[] message = fixedMessage.ToArray();
                string id = "";
                ukFixedMessage.FixedMessage add = new ukFixedMessage.FixedMessage();
                add.Proxy = System.Net.WebRequest.DefaultWebProxy;
                add.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                try
                {
                    // This uses the username and password loaded at form Load.
                    add.Add(username, password, message, ref resultText, ref id);
                }
                catch (Exception ex)
                {
                    ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }
        

        private void bgWorker_RunWorkerCompleted_AddFixedMessage(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void vIEWToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void balanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m.showBalance();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Both balances come back by ref in the fields, together with resultText and code, and the
        /// completion handler below shows them.
        /// </summary>
        private void bgWorker_DoWork_Balance(object sender, DoWorkEventArgs e)
        {
            try
            {
                ukAccount.Account account = new ukAccount.Account();
                account.Proxy = System.Net.WebRequest.DefaultWebProxy;
                account.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                try
                {
                    account.GetBalance(username, password, ref anyTimeBalance, ref offPeakBalance, ref resultText, ref code);
                }
                catch (Exception ex)
                {
                    ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void bgWorker_RunWorkerCompleted_Balance(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // This runs whether or not GetBalance succeeded. In either case the fields show
                // whatever they hold, which is zero before the first successful call, and decimal
                // ToString uses the current culture.
                MessageBox.Show(resultText + " \n\rAny Time Balance: " + anyTimeBalance.ToString() + " \n\rOff Peak Balance: " + offPeakBalance.ToString(), "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void reportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m.showReports();
        }

        /// <summary>
        /// Unlike ClearBasicForm, this also returns to the basic panel, but it leaves the picker
        /// and txtReference as they were. filename is kept too, so Save after New overwrites the
        /// last saved or opened file without asking.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                txtDest.Text = "";
                txtMessage.Text = "";
                txtMessage1.Text = "";
                pnlAdvanced.Visible = false;
                pnlBasics.Visible = true;
                // This is set after the panel switch, so the counter reads txtMessage.
                tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                saveMessage();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        #region SaveFile
        /// <summary>
        /// Saves to the last saved or opened file, or prompts when there is none.
        /// </summary>
        public virtual void saveMessage()
        {
            
            try
            {
                // filename is passed in, and null means no file has been saved or opened yet.
                saveMessage(filename);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }

        }

        /// <summary>
        /// The actual routine to save a message contents.
        /// </summary>
        protected virtual void saveMessage(string file)
        {
            try
            {
                // A null file means no file has been saved or opened yet, so the dialog is shown.
                // After that, Save overwrites the remembered file without asking.
                if (file == null)
                {
                    // When called through saveMessage(), file is null only while filename is null
                    // too, so the suggested name is then "Message.sms".
                    saveFileDialog1.FileName = filename == null ? "Message.sms" : filename;
                    DialogResult result = saveFileDialog1.ShowDialog();
                    // On Cancel, file stays null and nothing is written.
                    if (result != DialogResult.Cancel)
                        file = saveFileDialog1.FileName;
                }

                if (file != null)
                {
                    // A null encoding makes XmlTextWriter write UTF-8. The layout is Message/Text,
                    // Message/Address and Message/Reference/DateToSend, and openMessage reads it
                    // back by element name.
                    XmlTextWriter xmlWriter = new XmlTextWriter(file, null);
                    // WriteStartDocument adds the XML declaration before the Message root.
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("Message");
                    xmlWriter.WriteStartElement("Text");
                    // The text of the box on the visible panel is written. txtReference is not
                    // saved, and the Reference element only wraps the date.
                    xmlWriter.WriteString(pnlAdvanced.Visible ? txtMessage1.Text : txtMessage.Text);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Address");
                    xmlWriter.WriteString(txtDest.Text);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Reference");
                    xmlWriter.WriteStartElement("DateToSend");
                    // The date is written in a fixed "yyyy-MM-dd HH:mm:ss" layout so
                    // Convert.ToDateTime can read it back.
                    xmlWriter.WriteString(dtpScheduled.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    xmlWriter.WriteEndElement();
                    // This closes Reference, and WriteEndDocument then closes the still-open
                    // Message element.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    // Close flushes the buffered XML to the file and releases it.
                    xmlWriter.Close();

                    // The file name is remembered only after the write completes, so a failed save
                    // keeps the previous target.
                    filename = file;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
                Console.WriteLine(ex);
            }
        }
        #endregion

        #region OpenFile
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                openMessage();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Choosing Cancel in the dialog leaves the form as it was.
        /// </summary>
        public virtual void openMessage()
        {
            try
            {
                DialogResult result = openFileDialog1.ShowDialog();
                if (result != DialogResult.Cancel)
                    openMessage(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// The actual routine to open a message.
        /// </summary>
        public virtual void openMessage(string file)
        {
            try
            {
                // Setting XmlResolver to null stops DTDs and external entities named in the file
                // from being fetched.
                XmlTextReader xmlReader = new XmlTextReader(file);
                xmlReader.XmlResolver = null;
                // The boxes are emptied first, so an element missing from the file leaves its box
                // blank instead of keeping the old text.
                txtMessage.Text = string.Empty;
                // txtMessage1 is not emptied here. It changes only when the file has a Text
                // element.
                txtDest.Text = string.Empty;

                // The outer loop skips everything until a Message element. If a file holds
                // several, each one is read in turn, and later values overwrite earlier ones.
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.Name == "Message")
                        {

                            // This reads forward until the closing Message element. Text, Address
                            // and DateToSend are recognised at any depth inside it.
                            while (xmlReader.Name != "Message" || xmlReader.NodeType != XmlNodeType.EndElement)
                            {
                                xmlReader.Read();

                                if (xmlReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (xmlReader.Name)
                                    {
                                        case "Text":
                                            // Read moves onto the element's text node, and Value
                                            // is that text.
                                            xmlReader.Read();
                                            // The text fills both boxes, so it shows whichever
                                            // panel is visible.
                                            txtMessage.Text = xmlReader.Value;
                                            txtMessage1.Text = xmlReader.Value;
                                            break;

                                        case "Address":
                                            xmlReader.Read();
                                            txtDest.Text = xmlReader.Value;
                                            break;

                                        case "DateToSend":
                                            xmlReader.Read();
                                            string newDate = xmlReader.Value;
                                            // Convert.ToDateTime uses the current culture. The
                                            // picker is set too, because a send reads it.
                                            dtpScheduled.Value = scheduledTime = Convert.ToDateTime(newDate);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // A parse error before this point jumps to the catch, so filename keeps its
                // previous value.
                xmlReader.Close();
                // Remembering the opened path makes the next Save overwrite this file.
                filename = file;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }
        #endregion

        private void mnuHelp_Activate(object sender, EventArgs e)
        {
            try
            {
                // The help file is expected next to the executable.
                Help.ShowHelp(this, Application.StartupPath + "\\DesktopSMS.chm");
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void pnlAdvanced_Paint(object sender, PaintEventArgs e)
        {

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m.showAbout();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        #region GuiMessageStuff
        /// <summary>
        /// The designer wires this to KeyUp on both txtMessage and txtMessage1. The counter still
        /// reflects the visible panel's box, not the argument passed.
        /// </summary>
        protected void txtMessage_KeyUp(object sender, KeyEventArgs e)
        {
            try {
                setMessageText(txtMessage.Text);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// text is only checked for null. The counter is computed from whichever box the visible
        /// panel shows, not from this argument.
        /// </summary>
        public void setMessageText(String text)
        {
            try
            {
                if (text == null)
                    text = "";
                // Once made visible, the counter stays visible, since nothing shown here hides it
                // again.
                tsslblCount.Visible = true;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
            // This sits outside the try, so an exception while building the counter reaches the
            // caller.
            tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts(); 
        }

        /// <summary>
        /// Puts one text into both boxes and refreshes the counter. It is public, so other code can
        /// fill the message without touching the controls.
        /// </summary>
        public void setMessageTextGui(String text)
        {
            try
            {
                if (text == null)
                    text = "";
                txtMessage.Text = text;
                txtMessage1.Text = text;
                tsslblCount.Visible = true;
                tsslblCount.Text = getFinalPartRemaining() + "/" + getNumParts();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Remaining characters in the current part, for the box on the visible panel. Under 160
        /// characters a message is one part with 160 - length left. Exactly 160 already counts as
        /// two parts.
        /// </summary>
        public string getFinalPartRemaining()
        {
            // message stays empty only when an exception is caught, and the counter then shows
            // nothing before the '/'.
            string message = string.Empty;
            try
            {
                int length;
                if (pnlAdvanced.Visible)
                {
                    length = txtMessage1.Text.Length;
                }

                else
                {
                    length = txtMessage.Text.Length;
                }

                if (length < 160)
                {
                    return (160 - length).ToString();
                }
                else if (length <= 306)
                {
                    return (306 - length).ToString();
                }
                else
                {
                    // Past 306, numParts is the smallest n ≥ 2 with 153 × n ≥ length. For example,
                    // 400 characters gives n = 3, since 459 ≥ 400, and 59 remaining.
                    int numParts = 2;
                    while((153 * numParts) < length)
                    {
                        numParts++;
                    }
                    int maxMessageTextPart = 153;
                    int capacity = maxMessageTextPart * numParts;
                    message = (capacity - length).ToString();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
            return message;
        }

        /// <summary>
        /// Uses the same thresholds as getFinalPartRemaining: under 160 is "1", up to 306 is "2",
        /// and beyond that ceil(length / 153). For example, 400 characters gives "3".
        /// </summary>
        public string getNumParts()
        {
            string message = string.Empty;
            try
            {
                int length;
                if (pnlAdvanced.Visible)
                {
                    length = txtMessage1.Text.Length;
                }

                else
                {
                    length = txtMessage.Text.Length;
                }

                if (length < 160)
                {
                    return "1";
                }
                else if (length <= 306)
                {
                    return "2";
                }
                else
                {
                    // The loop starts at 2 because lengths up to 306 have already returned. For
                    // 307 characters, 306 < 307 so it runs once, gives 3, and stops because 459 ≥
                    // 307.
                    int numParts = 2;
                    while ((153 * numParts) < length)
                    {
                        numParts++;
                    }
                    message = numParts.ToString();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
            return message;
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                pnlAdvanced.Visible = false;
                pnlBasics.Visible = true;
                // The fixed list is emptied on leaving the advanced panel so that the next load
                // from btnNormal_Click_1 does not duplicate it.
                cboFixed.Items.Clear();
                // Text edited on the advanced panel is carried back to the basic box.
                txtMessage.Text = txtMessage1.Text;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Opens the advanced panel with the basic text copied over, and loads the fixed messages
        /// in the background.
        /// </summary>
        private void btnNormal_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The panel is shown before the text is copied. The counter code reads txtMessage1
                // only while pnlAdvanced is visible.
                pnlAdvanced.Visible = true;
                txtMessage1.Text = txtMessage.Text;
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Fixed);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Fixed);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This form is closed first, then the whole application exits.
            this.Close();
            // Close also raises FormClosed, and that handler calls Application.Exit as well.
            Application.Exit();
        }

        private void SendMessagedbe_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the send window ends the program, as File > Exit does.
            Application.Exit();
        }

        private void sendBasic_Click(object sender, EventArgs e)
        {
            try
            {
                // The basic panel validates txtMessage, the box it sends.
                if (txtDest.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a destination", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtMessage.Text.Length < 1)
                {
                    MessageBox.Show("You must enter some message text.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The controls are disabled on the UI thread before the worker starts, so the send
                // buttons cannot start a second send while one runs.
                DisableControl();
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void btnAddressBook_Click(object sender, EventArgs e)
        {
            try
            {
                if (rdoIndv.Checked)
                {
                    isIndv = 1;
                }
                else
                {
                    isIndv = 0;
                }
                // isIndv is set before the address book is given this form, so it reflects the radio
                // choice at the moment the book opens.
                showAddressBook(username, password);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// This edition's address book is addressBookdbe; SendMessage opens addressBookOutlook.
        /// </summary>
        protected virtual void showAddressBook(string username, string password)
        {
            // This form and the credentials are passed to the new window. Show returns at once, so
            // both windows stay usable.
            addressBookdbe addBookDBE = new addressBookdbe(this, username, password);
            addBookDBE.Show();
        }

        private void btnAddFixedMsg_Click(object sender, EventArgs e)
        {
            try
            {
                // Count() here counts characters, so empty advanced text is refused before
                // anything reaches the service.
                if (txtMessage1.Text.Count() == 0)
                {
                    MessageBox.Show("To add a fixed message, you need to add some text.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_AddFixedMessage);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_AddFixedMessage);
                // The add starts at once. The reload is only prepared below and starts when the
                // add completes.
                bgWorker.RunWorkerAsync();
                // The combo is cleared before the reload because bgWorker_DoWork_Fixed only
                // appends.
                cboFixed.Items.Clear();
                BackgroundWorker reloadWorker = new BackgroundWorker();
                reloadWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Fixed);
                reloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Fixed);
                // The reload starts once the add has finished, so it lists the new message.
                bgWorker.RunWorkerCompleted += delegate { reloadWorker.RunWorkerAsync(); };

            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        public void setGuid(string guid)
        {
            try
            {
                // Fills the reference box, which is sent only from the advanced panel and only
                // when not empty.
                txtReference.Text = guid;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        public void setAddressBox(string address, bool append)
        {
            try
            {
                
                if (append)
                {
                    // Appended entries are separated by "; ", so "A" plus "B" gives "A; B". The
                    // presence check is a substring search, so an address already contained
                    // anywhere in the box is skipped.
                    if (address != null && txtDest.Text.IndexOf(address) < 0)
                    {
                        if (txtDest.Text.Length > 0)
                            txtDest.Text += "; ";
                        txtDest.Text += address;
                    }
                }
                else
                    txtDest.Text = address == null ? "" : address;

            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Each hover handler sets its own left margin on tsslblMessage to place its hint.
        /// pnlBasics_MouseHover clears the text when the pointer is over the panel itself.
        /// </summary>
        private void btnReports_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Margin = new Padding(300, 3, 0, 2);
            tsslblMessage.Text = "Report";
        }

        private void btnAddressBook_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Margin = new Padding(260, 3, 0, 2);
            tsslblMessage.Text = "Address Book";
        }

        private void pnlBasics_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Text = "";
        }

        private void btnAddFixedMsg_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Margin = new Padding(250, 3, 0, 2);
            tsslblMessage.Text = "Add fixed message.";
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Margin = new Padding(255, 3, 0, 2);
            tsslblMessage.Text = "Standard Options";
        }

        private void btnNormal_MouseHover(object sender, EventArgs e)
        {
            tsslblMessage.Margin = new Padding(255, 3, 0, 2);
            tsslblMessage.Text = "Advanced Options";
        }

        /// <summary>
        /// This releases components, which holds the tooltip. The child controls are disposed by
        /// the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the menu, the panels and the status strip and wires the handlers used above.
        /// pnlBasics sits inside pnlAddressBook, and pnlAdvanced sits inside pnlBasics in front of
        /// the basic message box, so showing it covers that box. btnNormal opens the advanced panel
        /// through btnNormal_Click_1, and button1 returns through button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMessagedbe));
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.logoutToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.vIEWToolStripMenuItem = new ToolStripMenuItem();
            this.balanceToolStripMenuItem = new ToolStripMenuItem();
            this.reportsToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.contentsToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.saveFileDialog1 = new SaveFileDialog();
            this.openFileDialog1 = new OpenFileDialog();
            this.pnlBasics = new Panel();
            this.btnAddressBook = new Button();
            this.pnlAdvanced = new Panel();
            this.label5 = new Label();
            this.btnAddFixedMsg = new Button();
            this.button1 = new Button();
            this.txtReference = new TextBox();
            this.label4 = new Label();
            this.dtpScheduled = new DateTimePicker();
            this.label3 = new Label();
            this.btnSendAdvanced = new Button();
            this.label1 = new Label();
            this.cboFixed = new ComboBox();
            this.txtMessage1 = new TextBox();
            this.sendBasic = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tsslblCount = new ToolStripStatusLabel();
            this.tsslblMessage = new ToolStripStatusLabel();
            this.btnNormal = new Button();
            this.label2 = new Label();
            this.rdoGroups = new RadioButton();
            this.rdoIndv = new RadioButton();
            this.txtDest = new TextBox();
            this.btnReports = new Button();
            this.txtMessage = new TextBox();
            this.label6 = new Label();
            this.pnlAddressBook = new Panel();
            this.addFixedTooltip = new ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.pnlBasics.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlAddressBook.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = Properties.Resources.phone;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new Size(103, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = Properties.Resources.folder_go;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(103, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = Properties.Resources.disk;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(103, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(100, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = Properties.Resources.door_out;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(103, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.logoutToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Image = Properties.Resources.cog;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new Size(112, 22);
            this.logoutToolStripMenuItem.Text = "&Logout";
            this.logoutToolStripMenuItem.Click += new EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.ControlDark;
            this.menuStrip1.GripStyle = ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.vIEWToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new Size(380, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // vIEWToolStripMenuItem
            // 
            this.vIEWToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.balanceToolStripMenuItem,
            this.reportsToolStripMenuItem});
            this.vIEWToolStripMenuItem.Name = "vIEWToolStripMenuItem";
            this.vIEWToolStripMenuItem.Size = new Size(44, 20);
            this.vIEWToolStripMenuItem.Text = "&View";
            this.vIEWToolStripMenuItem.Click += new EventHandler(this.vIEWToolStripMenuItem_Click);
            // 
            // balanceToolStripMenuItem
            // 
            this.balanceToolStripMenuItem.Image = Properties.Resources.money;
            this.balanceToolStripMenuItem.Name = "balanceToolStripMenuItem";
            this.balanceToolStripMenuItem.Size = new Size(115, 22);
            this.balanceToolStripMenuItem.Text = "&Balance";
            this.balanceToolStripMenuItem.Click += new EventHandler(this.balanceToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.Image = Properties.Resources.application_view_list;
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new Size(115, 22);
            this.reportsToolStripMenuItem.Text = "&Reports";
            this.reportsToolStripMenuItem.Click += new EventHandler(this.reportsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Image = Properties.Resources.newspaper;
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new Size(122, 22);
            this.contentsToolStripMenuItem.Text = "&Contents";
            this.contentsToolStripMenuItem.Click += new EventHandler(this.mnuHelp_Activate);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = Properties.Resources.information;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(122, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "sms";
            this.saveFileDialog1.Filter = "Text Message (*.sms)|*.sms|All Files (*.*)|*.*";
            this.saveFileDialog1.Title = "Save Message";
            // 
            // pnlBasics
            // 
            this.pnlBasics.BackColor = Color.Transparent;
            this.pnlBasics.BackgroundImage = ((Image)(resources.GetObject("pnlBasics.BackgroundImage")));
            this.pnlBasics.Controls.Add(this.btnAddressBook);
            this.pnlBasics.Controls.Add(this.pnlAdvanced);
            this.pnlBasics.Controls.Add(this.sendBasic);
            this.pnlBasics.Controls.Add(this.statusStrip1);
            this.pnlBasics.Controls.Add(this.btnNormal);
            this.pnlBasics.Controls.Add(this.label2);
            this.pnlBasics.Controls.Add(this.rdoGroups);
            this.pnlBasics.Controls.Add(this.rdoIndv);
            this.pnlBasics.Controls.Add(this.txtDest);
            this.pnlBasics.Controls.Add(this.btnReports);
            this.pnlBasics.Controls.Add(this.txtMessage);
            this.pnlBasics.Controls.Add(this.label6);
            this.pnlBasics.Dock = DockStyle.Fill;
            this.pnlBasics.Location = new Point(0, 0);
            this.pnlBasics.Name = "pnlBasics";
            this.pnlBasics.Size = new Size(380, 428);
            this.pnlBasics.TabIndex = 9;
            this.pnlBasics.MouseHover += new EventHandler(this.pnlBasics_MouseHover);
            // 
            // btnAddressBook
            // 
            this.btnAddressBook.BackColor = Color.Transparent;
            this.btnAddressBook.FlatAppearance.BorderSize = 0;
            this.btnAddressBook.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnAddressBook.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnAddressBook.FlatStyle = FlatStyle.Flat;
            this.btnAddressBook.ForeColor = Color.Transparent;
            this.btnAddressBook.Image = ((Image)(resources.GetObject("btnAddressBook.Image")));
            this.btnAddressBook.Location = new Point(15, 30);
            this.btnAddressBook.Name = "btnAddressBook";
            this.btnAddressBook.Size = new Size(53, 24);
            this.btnAddressBook.TabIndex = 26;
            this.addFixedTooltip.SetToolTip(this.btnAddressBook, "Show address book.");
            this.btnAddressBook.UseVisualStyleBackColor = false;
            this.btnAddressBook.Click += new EventHandler(this.btnAddressBook_Click);
            this.btnAddressBook.MouseHover += new EventHandler(this.btnAddressBook_MouseHover);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.BackColor = Color.Transparent;
            this.pnlAdvanced.Controls.Add(this.label5);
            this.pnlAdvanced.Controls.Add(this.btnAddFixedMsg);
            this.pnlAdvanced.Controls.Add(this.button1);
            this.pnlAdvanced.Controls.Add(this.txtReference);
            this.pnlAdvanced.Controls.Add(this.label4);
            this.pnlAdvanced.Controls.Add(this.dtpScheduled);
            this.pnlAdvanced.Controls.Add(this.label3);
            this.pnlAdvanced.Controls.Add(this.btnSendAdvanced);
            this.pnlAdvanced.Controls.Add(this.label1);
            this.pnlAdvanced.Controls.Add(this.cboFixed);
            this.pnlAdvanced.Controls.Add(this.txtMessage1);
            this.pnlAdvanced.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlAdvanced.Location = new Point(3, 90);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new Size(377, 301);
            this.pnlAdvanced.TabIndex = 16;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Paint += new PaintEventHandler(this.pnlAdvanced_Paint);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(35, 91);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 16);
            this.label5.TabIndex = 29;
            this.label5.Text = "Message:";
            // 
            // btnAddFixedMsg
            // 
            this.btnAddFixedMsg.BackColor = Color.Transparent;
            this.btnAddFixedMsg.FlatAppearance.BorderSize = 0;
            this.btnAddFixedMsg.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnAddFixedMsg.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnAddFixedMsg.FlatStyle = FlatStyle.Flat;
            this.btnAddFixedMsg.Image = ((Image)(resources.GetObject("btnAddFixedMsg.Image")));
            this.btnAddFixedMsg.Location = new Point(340, 6);
            this.btnAddFixedMsg.Name = "btnAddFixedMsg";
            this.btnAddFixedMsg.Size = new Size(25, 21);
            this.btnAddFixedMsg.TabIndex = 28;
            this.addFixedTooltip.SetToolTip(this.btnAddFixedMsg, "Add fixed message.");
            this.btnAddFixedMsg.UseVisualStyleBackColor = false;
            this.btnAddFixedMsg.Click += new EventHandler(this.btnAddFixedMsg_Click);
            this.btnAddFixedMsg.MouseHover += new EventHandler(this.btnAddFixedMsg_MouseHover);
            // 
            // button1
            // 
            this.button1.BackColor = Color.Transparent;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new Point(103, 271);
            this.button1.Name = "button1";
            this.button1.Size = new Size(117, 24);
            this.button1.TabIndex = 7;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button1.MouseHover += new EventHandler(this.button1_MouseHover);
            // 
            // txtReference
            // 
            this.txtReference.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtReference.Location = new Point(103, 60);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new Size(264, 22);
            this.txtReference.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(30, 64);
            this.label4.Name = "label4";
            this.label4.Size = new Size(70, 16);
            this.label4.TabIndex = 26;
            this.label4.Text = "Reference:";
            // 
            // dtpScheduled
            // 
            this.dtpScheduled.CustomFormat = "dd MMM yyyy HH:mm";
            this.dtpScheduled.Format = DateTimePickerFormat.Custom;
            this.dtpScheduled.Location = new Point(103, 35);
            this.dtpScheduled.Name = "dtpScheduled";
            this.dtpScheduled.Size = new Size(264, 22);
            this.dtpScheduled.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(54, 35);
            this.label3.Name = "label3";
            this.label3.Size = new Size(46, 16);
            this.label3.TabIndex = 23;
            this.label3.Text = "When:";
            // 
            // btnSendAdvanced
            // 
            this.btnSendAdvanced.BackColor = Color.Transparent;
            this.btnSendAdvanced.Cursor = Cursors.Hand;
            this.btnSendAdvanced.FlatAppearance.BorderSize = 0;
            this.btnSendAdvanced.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSendAdvanced.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSendAdvanced.FlatStyle = FlatStyle.Flat;
            this.btnSendAdvanced.ForeColor = Color.Transparent;
            this.btnSendAdvanced.Image = ((Image)(resources.GetObject("btnSendAdvanced.Image")));
            this.btnSendAdvanced.Location = new Point(294, 271);
            this.btnSendAdvanced.Name = "btnSendAdvanced";
            this.btnSendAdvanced.Size = new Size(75, 24);
            this.btnSendAdvanced.TabIndex = 6;
            this.btnSendAdvanced.UseVisualStyleBackColor = false;
            this.btnSendAdvanced.Click += new EventHandler(this.btnSendAdvanced_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(-1, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(101, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "Fixed Message:";
            // 
            // cboFixed
            // 
            this.cboFixed.AllowDrop = true;
            this.cboFixed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFixed.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboFixed.FormattingEnabled = true;
            this.cboFixed.Location = new Point(103, 6);
            this.cboFixed.MaxDropDownItems = 20;
            this.cboFixed.Name = "cboFixed";
            this.cboFixed.Size = new Size(236, 24);
            this.cboFixed.TabIndex = 2;
            this.cboFixed.SelectedIndexChanged += new EventHandler(this.cboFixed_SelectedIndexChanged);
            // 
            // txtMessage1
            // 
            this.txtMessage1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMessage1.Location = new Point(103, 91);
            this.txtMessage1.Multiline = true;
            this.txtMessage1.Name = "txtMessage1";
            this.txtMessage1.ScrollBars = ScrollBars.Vertical;
            this.txtMessage1.Size = new Size(264, 174);
            this.txtMessage1.TabIndex = 5;
            this.txtMessage1.KeyUp += new KeyEventHandler(this.txtMessage_KeyUp);
            // 
            // sendBasic
            // 
            this.sendBasic.FlatAppearance.BorderSize = 0;
            this.sendBasic.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.sendBasic.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.sendBasic.FlatStyle = FlatStyle.Flat;
            this.sendBasic.Image = ((Image)(resources.GetObject("sendBasic.Image")));
            this.sendBasic.Location = new Point(293, 359);
            this.sendBasic.Name = "sendBasic";
            this.sendBasic.Size = new Size(75, 24);
            this.sendBasic.TabIndex = 3;
            this.sendBasic.UseVisualStyleBackColor = true;
            this.sendBasic.Click += new EventHandler(this.sendBasic_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsslblCount,
            this.tsslblMessage});
            this.statusStrip1.Location = new Point(0, 406);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(380, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 24;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslblCount
            // 
            this.tsslblCount.BackColor = SystemColors.Control;
            this.tsslblCount.Name = "tsslblCount";
            this.tsslblCount.Size = new Size(0, 17);
            // 
            // tsslblMessage
            // 
            this.tsslblMessage.ImageAlign = ContentAlignment.BottomRight;
            this.tsslblMessage.Margin = new Padding(250, 3, 0, 2);
            this.tsslblMessage.Name = "tsslblMessage";
            this.tsslblMessage.Size = new Size(0, 17);
            // 
            // btnNormal
            // 
            this.btnNormal.FlatAppearance.BorderSize = 0;
            this.btnNormal.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnNormal.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnNormal.FlatStyle = FlatStyle.Flat;
            this.btnNormal.Image = ((Image)(resources.GetObject("btnNormal.Image")));
            this.btnNormal.Location = new Point(76, 359);
            this.btnNormal.Name = "btnNormal";
            this.btnNormal.Size = new Size(117, 24);
            this.btnNormal.TabIndex = 4;
            this.btnNormal.UseVisualStyleBackColor = true;
            this.btnNormal.Click += new EventHandler(this.btnNormal_Click_1);
            this.btnNormal.MouseHover += new EventHandler(this.btnNormal_MouseHover);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Send To:";
            // 
            // rdoGroups
            // 
            this.rdoGroups.AutoSize = true;
            this.rdoGroups.BackColor = Color.Transparent;
            this.rdoGroups.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdoGroups.Location = new Point(234, 67);
            this.rdoGroups.Name = "rdoGroups";
            this.rdoGroups.Size = new Size(68, 20);
            this.rdoGroups.TabIndex = 15;
            this.rdoGroups.TabStop = true;
            this.rdoGroups.Text = "Groups";
            this.rdoGroups.UseVisualStyleBackColor = false;
            this.rdoGroups.CheckedChanged += new EventHandler(this.rdoGroups_CheckedChanged);
            // 
            // rdoIndv
            // 
            this.rdoIndv.AutoSize = true;
            this.rdoIndv.BackColor = Color.Transparent;
            this.rdoIndv.Checked = true;
            this.rdoIndv.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdoIndv.Location = new Point(77, 67);
            this.rdoIndv.Name = "rdoIndv";
            this.rdoIndv.Size = new Size(134, 20);
            this.rdoIndv.TabIndex = 1;
            this.rdoIndv.TabStop = true;
            this.rdoIndv.Text = "Individual Numbers";
            this.rdoIndv.UseVisualStyleBackColor = false;
            this.rdoIndv.CheckedChanged += new EventHandler(this.rdoIndv_CheckedChanged);
            // 
            // txtDest
            // 
            this.txtDest.Location = new Point(73, 29);
            this.txtDest.Multiline = true;
            this.txtDest.Name = "txtDest";
            this.txtDest.ScrollBars = ScrollBars.Vertical;
            this.txtDest.Size = new Size(258, 30);
            this.txtDest.TabIndex = 0;
            // 
            // btnReports
            // 
            this.btnReports.BackColor = Color.Transparent;
            this.btnReports.FlatAppearance.BorderSize = 0;
            this.btnReports.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnReports.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnReports.FlatStyle = FlatStyle.Flat;
            this.btnReports.Image = Properties.Resources.report4;
            this.btnReports.Location = new Point(337, 23);
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new Size(32, 33);
            this.btnReports.TabIndex = 12;
            this.addFixedTooltip.SetToolTip(this.btnReports, "Display reports");
            this.btnReports.UseVisualStyleBackColor = false;
            this.btnReports.Click += new EventHandler(this.btnReports_Click);
            this.btnReports.MouseHover += new EventHandler(this.btnReports_MouseHover);
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new Point(76, 96);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Size = new Size(292, 257);
            this.txtMessage.TabIndex = 2;
            this.txtMessage.KeyUp += new KeyEventHandler(this.txtMessage_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(6, 96);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 16);
            this.label6.TabIndex = 27;
            this.label6.Text = "Message:";
            // 
            // pnlAddressBook
            // 
            this.pnlAddressBook.Controls.Add(this.pnlBasics);
            this.pnlAddressBook.Dock = DockStyle.Fill;
            this.pnlAddressBook.Location = new Point(0, 0);
            this.pnlAddressBook.Name = "pnlAddressBook";
            this.pnlAddressBook.Size = new Size(380, 428);
            this.pnlAddressBook.TabIndex = 12;
            // 
            // SendMessagedbe
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightCyan;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(380, 428);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pnlAddressBook);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "SendMessagedbe";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jalnelia - SendMessage";
            this.Load += new EventHandler(this.SendMessage_Load);
            this.FormClosed += new FormClosedEventHandler(this.SendMessagedbe_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlBasics.ResumeLayout(false);
            this.pnlBasics.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlAddressBook.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
