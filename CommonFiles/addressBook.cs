/*
 * Lets the user pick recipients for a SendMessage form from a list fetched from a web service. On
 * load the form shows either the contact list or the group list, chosen by sendMessage.isIndv. A
 * BackgroundWorker then calls the matching List web method with the stored username and password,
 * parses the returned XML and hands each record to addRow, which moves onto the UI thread to add
 * the row. The radio buttons keep msgType current. Add or a double-click passes msgType and isIndv
 * to getRecipients, which formats the selected rows, appends them to sendMessage.txtDest separated
 * by ';' and closes the form.
 */
namespace CommonFiles
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using System.Net;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;

    public class addressBook : System.Windows.Forms.Form
    {
        /// <summary>
        /// The owning SendMessage form. It must be set before Load, because Load, the worker and
        /// addRow all read its isIndv, and the picked recipients are written to its txtDest.
        /// </summary>
        public SendMessage sendMessage;
        /// <summary>
        /// Static, so every addressBook instance shares it; addText sets it to the SMS or Email
        /// code.
        /// </summary>
        public static int sendtype;
        /// <summary>
        /// Passed by ref to the List web method. The rows shown come from the returned XML, not
        /// from this array.
        /// </summary>
        private string[][] contactList = new string[100][];
        private string[][] groupList = new string[100][];
        /// <summary>
        /// resultText and code receive the web method's status by ref and are only written to the
        /// log.
        /// </summary>
        private string resultText = string.Empty;
        private string code = string.Empty;
        /// <summary>
        /// Holds the last XML document returned. It is reused if a later web call fails before
        /// assigning it.
        /// </summary>
        private string xml = string.Empty;
        /// <summary>
        /// Holds a MessageType value as an int. Load sets it to SMS and the radio handlers update
        /// it.
        /// </summary>
        private int msgType;
        private string username = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Separator put between recipient entries and, in Both mode, also between a contact's
        /// phone number and email.
        /// </summary>
        private static string delimiter = ";";

        private System.Windows.Forms.ListView lstGroups;
        private System.Windows.Forms.ColumnHeader clmGroupName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListView lstContacts;
        private System.Windows.Forms.ColumnHeader clmFirstName;
        private System.Windows.Forms.ColumnHeader clmLastName;
        private System.Windows.Forms.ColumnHeader clmPhoneNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ColumnHeader clmEmail;
        private System.Windows.Forms.RadioButton rbtnSMS;
        private System.Windows.Forms.RadioButton rbtnEmail;
        private System.Windows.Forms.RadioButton rbtnBoth;
        private System.Windows.Forms.Label label2;

        public main m = new main();
        private ArrayList DBs = new ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The credentials are kept in fields and sent with each List web call; F is the form whose
        /// txtDest receives the result.
        /// </summary>
        public addressBook(SendMessage F, string userName, string passWord)
        {
            InitializeComponent();
            sendMessage = F;
            username = userName;
            password = passWord;
        }

        #region Enumeration Defined
        /// <summary>
        /// Matches addRow's signature so the worker thread can re-run addRow on the UI thread
        /// through Invoke.
        /// </summary>
        private delegate void EventListViewDelegate(string clmFirstName, string clmLastName, string clmPhoneNumber, string Email);

        /// <summary>
        /// The values line up with sendMessage.isIndv, which is cast straight to this enum: 1 means
        /// individual contacts, 0 means groups.
        /// </summary>
        private enum ContactType
        {
            Group = 0,
            Individual = 1
        }

        /// <summary>
        /// Its int values are stored in msgType and sendMessage.sendType; the radio buttons never
        /// produce None.
        /// </summary>
        private enum MessageType
        {
            None = 0,
            Email = 1,
            SMS = 2,
            Both = 3
        }
        #endregion

        #region Events
        /// <summary>
        /// Event generated for addressBook_Load
        /// </summary>
        public void addressBook_Load(object sender, System.EventArgs e)
        {
            try
            {
                // An isIndv of 1 shows contacts and any other value shows groups, although the
                // worker only loads groups when the value is 0.
                if (sendMessage.isIndv == 1)
                {
                    lstContacts.Visible = true;
                    lstGroups.Visible = false;
                }
                else
                {
                    lstGroups.Visible = true;
                    lstContacts.Visible = false;
                }
                // Set here because the designer checks rbtnSMS before attaching its CheckedChanged
                // handler, so that handler never runs for the default choice.
                msgType = (int)MessageType.SMS;
                // The web call and XML parsing run off the UI thread so the form appears before
                // the list arrives; rows come back through addRow.
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Address);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Address);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }
        
        /// <summary>
        /// Event Triggered for bgWorker_DoWork_Address
        /// </summary>
        private void bgWorker_DoWork_Address(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (sendMessage.isIndv == 1)
                {

                    CommonFiles.ukContact.Contact contact = new CommonFiles.ukContact.Contact();

                    try
                    {
                        // Sends the web request through the system default proxy with that proxy's
                        // credentials.
                        contact.Proxy = WebRequest.DefaultWebProxy;
                        contact.Proxy.Credentials = WebRequest.DefaultWebProxy.Credentials;
                        ApplicationLogger.Log(this.Name, MethodBase.GetCurrentMethod().Name, "Invoking List web method for jalnelia  individual contacts.", username, false, true);
                        // If this call throws, the error box appears and xml keeps its previous
                        // value. While that value is still empty, LoadXml below throws and the
                        // outer catch logs it, so no rows are added.
                        xml = contact.List(username, password, ref contactList, ref resultText, ref code);
                        ApplicationLogger.Log(this.Name, MethodBase.GetCurrentMethod().Name, " Web method returned  Result : " + resultText + "Code : " + code, username, false, false);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Error contacting server.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                    XmlDocument doc = new XmlDocument();

                    doc.LoadXml(xml);
                    XmlElement root = doc.DocumentElement;
                    // '//Record' matches Record elements at any depth. Each one needs FirstName,
                    // LastName, PhoneNumber and EmailAddress children; if one is missing, the
                    // indexer returns null and reading InnerText throws. The outer catch then ends
                    // the loop, and the rows already added stay.
                    XmlNodeList nodeList = root.SelectNodes("//Record");

                    foreach (XmlNode node in nodeList)
                    {
                        string fName = node["FirstName"].InnerText;
                        string lName = node["LastName"].InnerText;
                        string phoneNumber = node["PhoneNumber"].InnerText;
                        string email = node["EmailAddress"].InnerText;

                        addRow(fName, lName, phoneNumber, email);
                    }
                }
                else if (sendMessage.isIndv == 0)
                {
                    CommonFiles.ukGroup.Group group = new CommonFiles.ukGroup.Group();
                    try
                    {
                        group.Proxy = WebRequest.DefaultWebProxy;
                        group.Proxy.Credentials = WebRequest.DefaultWebProxy.Credentials;
                        ApplicationLogger.Log(this.Name, MethodBase.GetCurrentMethod().Name, "Invoking List web method for  jalnelia group", username, false, true);
                        xml = group.List(username, password, ref groupList, ref resultText, ref code);
                        ApplicationLogger.Log(this.Name, MethodBase.GetCurrentMethod().Name, " Web method returned  Result : " + resultText + "Code : " + code, username, false, false);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Error contacting server.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                    XmlDocument doc = new XmlDocument();

                    doc.LoadXml(xml);
                    XmlElement root = doc.DocumentElement;
                    // Only GroupName is read from each Group element; the other three addRow
                    // arguments are passed as null.
                    XmlNodeList nodeList = root.SelectNodes("//Group");

                    foreach (XmlNode node in nodeList)
                    {
                        string gName = node["GroupName"].InnerText;

                        addRow(gName, null, null, null);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show("You must select the destination type.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// Background Worker run worker completed event for bgWorker_RunWorkerCompleted_Address
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Address(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // e.Error is set only by an exception that escapes DoWork; exceptions caught
                // inside DoWork are logged there and never reach this handler.
                if (e.Error != null)
                {
                    System.Windows.Forms.MessageBox.Show(e.Error.Message, "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// Runs on the worker thread while the list loads. When InvokeRequired is true, it re-calls
        /// itself through the form's Invoke, which waits until the UI thread has added the row, and
        /// then returns so the row is not added twice. The target list follows isIndv exactly as in
        /// Load.
        /// </summary>
        public void addRow(string clmFirstName, string clmLastName, string clmPhoneNumber, string clmEmail)
        {
            try
            {
                if (sendMessage.isIndv == 1)
                {
                    if (lstContacts.InvokeRequired)
                    {
                        this.Invoke(new EventListViewDelegate(addRow), new object[] { clmFirstName, clmLastName, clmPhoneNumber, clmEmail });
                        return;
                    }

                    // The column order is first name, last name, phone, email; getIndividualList
                    // and addText read sub-items 1 to 3 by these positions.
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(clmFirstName);
                    item.SubItems.Add(clmLastName);
                    item.SubItems.Add(clmPhoneNumber);
                    item.SubItems.Add(clmEmail);
                    lstContacts.Items.Add(item);
                    // Switches from the designer's List view to Details so the column headers and
                    // sub-items are visible.
                    lstContacts.View = View.Details;
                }
                else
                {
                    if (lstGroups.InvokeRequired)
                    {
                        this.Invoke(new EventListViewDelegate(addRow),new object[] { clmFirstName, clmLastName, clmPhoneNumber, clmEmail });
                        return;
                    }
                    
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(clmFirstName);
                    item.SubItems.Add(clmLastName);
                    item.SubItems.Add(clmPhoneNumber);
                    item.SubItems.Add(clmEmail);
                    lstGroups.Items.Add(item);
                    lstGroups.View = View.Details;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// Follows the same path as a double-click on either list: the current msgType and isIndv
        /// choose the formatting routine.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                MessageType msgType = (MessageType)this.msgType;
                // isIndv is cast without a check; a value other than 0 or 1 falls to
                // getRecipients' default case, so nothing is added and the form stays open.
                ContactType contact = (ContactType)sendMessage.isIndv;
                getRecipients(msgType, contact);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void getRecipients(MessageType msgType, ContactType contact)
        {
            try
            {
                switch (contact)
                {
                    case ContactType.Individual:
                        getIndividualList(msgType);
                        break;
                    case ContactType.Group:
                        getGroupList(msgType);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// Builds one entry per selected group: the group name followed by a mode suffix. For
        /// example, Sales and Staff under SMS give 'Sales(SMS);Staff(SMS)', and a txtDest already
        /// holding 'Alice' becomes 'Alice;Sales(SMS);Staff(SMS)'. With nothing selected txtDest is
        /// unchanged, and the form closes in either case.
        /// </summary>
        private void getGroupList(MessageType msgType)
        {
            string destList = string.Empty;
            string msgMode = string.Empty;

            try
            {
                int groupCnt = lstGroups.SelectedItems.Count;

                for (int i = 0; i < groupCnt; i++)
                {
                    string name = lstGroups.SelectedItems[i].Text;
                    // MessageType.None has no case here, so the name would be added without a
                    // suffix.
                    switch (msgType)
                    {
                        case MessageType.SMS:
                            name = name + "(SMS)";
                            break;
                        case MessageType.Email:
                            name = name + "(Email)";
                            break;
                        case MessageType.Both:
                            name = name + "(Both)";
                            break;
                    }

                    if (!(msgMode.Length > 1))
                        msgMode = string.Empty;
                    if (name != string.Empty)
                    {
                        // The delimiter goes only between entries, never before the first one.
                        destList = destList != string.Empty ? destList + delimiter + name : name;
                    }
                }
                if (destList != string.Empty)
                    sendMessage.txtDest.Text = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + destList : destList;
                this.Close();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void getIndividualList(MessageType msgType)
        {
            string destList = string.Empty;
            string msgMode = string.Empty;

            try
            {
                int contactCnt = lstContacts.SelectedItems.Count;

                for (int i = 0; i < contactCnt; i++)
                {
                    string fName = lstContacts.SelectedItems[i].Text;
                    string lName = lstContacts.SelectedItems[i].SubItems[1].Text;
                    string phoneNo = lstContacts.SelectedItems[i].SubItems[2].Text;
                    string email = lstContacts.SelectedItems[i].SubItems[3].Text;

                    switch (msgType)
                    {
                        case MessageType.SMS:
                            msgMode = phoneNo;
                            break;
                        case MessageType.Email:
                            msgMode = email;
                            break;
                        case MessageType.Both:
                            // Joins both values with the same ';' used between entries. If one is
                            // empty, the plain concatenation yields just the other one, or an
                            // empty string when both are empty.
                            if (phoneNo != "" && email != "")
                            {
                                msgMode = phoneNo + delimiter + email;
                            }
                            else
                            {
                                msgMode = phoneNo + email;
                            }
                            break;
                    }
                    // A value of zero or one character counts as missing, so a contact whose
                    // chosen field holds a single character is skipped.
                    if (!(msgMode.Length > 1))
                        msgMode = string.Empty;
                    if (msgMode != string.Empty)
                    {
                        destList = destList != string.Empty ? destList + delimiter + fName + " " + lName + "(" + msgMode + ")" : fName + " " + lName + "(" + msgMode + ")";
                    }
                    // Cleared so a value cannot carry over to the next contact when msgType has no
                    // matching case.
                    msgMode = string.Empty;
                }
                if (destList != string.Empty)
                    sendMessage.txtDest.Text = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + destList : destList;
                this.Close();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        /// <summary>
        /// Another formatter, driven by the radio buttons' Checked state instead of msgType. It
        /// starts from txtDest plus ';', appends each selected entry with a trailing ';', then
        /// drops the last character and one leading ';'. With an empty txtDest and SMS, one contact
        /// turns ';' into ';John Smith(0123);', then ';John Smith(0123)', then 'John Smith(0123)'.
        /// It also sets sendMessage.sendType and records each selected group in
        /// sendMessage.groupMessage with its mode.
        /// </summary>
        private void addText()
        {
            try
            {
                string dest = sendMessage.txtDest.Text + ";";
                string strTemp = "";

                if (rbtnSMS.Checked)
                {
                    sendMessage.sendType = (int)MessageType.SMS;
                    if (sendMessage.isIndv == 1)
                    {
                        for (int i = 0; i < lstContacts.SelectedItems.Count; i++)
                        {
                            strTemp = lstContacts.SelectedItems[i].Text + " " + lstContacts.SelectedItems[i].SubItems[1].Text +
                                      "(" + lstContacts.SelectedItems[i].SubItems[2].Text + ")";
                            dest = dest + strTemp + ";";
                        }
                    }
                    else
                    {
                        for (int i = 0; i < lstGroups.SelectedItems.Count; i++)
                        {
                            strTemp = lstGroups.SelectedItems[i].Text;
                            sendMessage.groupMessage.Add(strTemp, (int)MessageType.SMS);
                            dest = dest + strTemp + ";";
                        }
                    }

                    // Removes the trailing ';'. With an empty txtDest and no selection this leaves
                    // an empty string, which triggers the prompt below.
                    dest = dest.Substring(0, dest.Length - 1);
                    if (dest != string.Empty)
                    {
                        // A leading ';' appears only when txtDest was empty, because dest began as
                        // txtDest plus ';'.
                        string substr = dest.Substring(0, 1);
                        if (substr.Equals(";"))
                        {
                            dest = dest.Substring(1);
                        }

                        sendMessage.txtDest.Text = dest;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter any number", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    sendtype = (int)MessageType.SMS;
                }
                else if (rbtnEmail.Checked)
                {
                    sendMessage.sendType = (int)MessageType.Email;
                    if (sendMessage.isIndv == 1)
                    {
                        for (int i = 0; i < lstContacts.SelectedItems.Count; i++)
                        {
                            strTemp = lstContacts.SelectedItems[i].Text + " " + lstContacts.SelectedItems[i].SubItems[1].Text +
                                      "(" + lstContacts.SelectedItems[i].SubItems[3].Text + ")";
                            dest = dest + strTemp + ";";
                        }
                    }
                    else
                    {
                        for (int i = 0; i < lstGroups.SelectedItems.Count; i++)
                        {
                            strTemp = lstGroups.SelectedItems[i].Text;
                            sendMessage.groupMessage.Add(strTemp, (int)MessageType.Email);
                            dest = dest + strTemp + ";";
                        }
                    }
                    dest = dest.Substring(0, dest.Length - 1);
                    if (dest != string.Empty)
                    {
                        string substr = dest.Substring(0, 1);
                        if (substr.Equals(";"))
                        {
                            dest = dest.Substring(1);
                        }

                        sendMessage.txtDest.Text = dest;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter any email", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    sendtype = (int)MessageType.Email;
                }
                else if (rbtnBoth.Checked)
                {
                    sendMessage.sendType = (int)MessageType.Both;
                    if (sendMessage.isIndv == 1)
                    {
                        for (int i = 0; i < lstContacts.SelectedItems.Count; i++)
                        {
                            // Unlike the SMS and Email branches, this entry uses only the first
                            // name, puts a space before the parenthesis, and always joins phone
                            // and email with ';' even when one of them is empty.
                            strTemp = lstContacts.SelectedItems[i].SubItems[0].Text + " (" + lstContacts.SelectedItems[i].SubItems[2].Text + ";" + lstContacts.SelectedItems[i].SubItems[3].Text + ")";
                            dest = dest + strTemp + ";";

                        }
                    }
                    else
                    {
                        for (int i = 0; i < lstGroups.SelectedItems.Count; i++)
                        {
                            strTemp = lstGroups.SelectedItems[i].Text;
                            sendMessage.groupMessage.Add(strTemp, (int)MessageType.Both);
                            dest = dest + strTemp + ";";
                        }
                    }
                    dest = dest.Substring(0, dest.Length - 1);
                    if (dest != string.Empty)
                    {
                        string substr = dest.Substring(0, 1);
                        if (substr.Equals(";"))
                        {
                            dest = dest.Substring(1);
                        }
                        sendMessage.txtDest.Text = dest;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter any email/number", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                // The form closes after every branch, including when no radio button is checked
                // and txtDest is left untouched.
                this.Close();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void lstContacts_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A double-click reuses the Add handler, so it both adds the selection and closes
                // the form.
                this.btnAdd_Click(sender, e);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void lstGroups_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Same steps as btnAdd_Click.
                MessageType msgType = (MessageType)this.msgType;
                ContactType contact = (ContactType)sendMessage.isIndv;
                getRecipients(msgType, contact);
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }
        #endregion

        #region Methods
        private void rbtnSMS_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckedChanged also fires for the button that loses its check, so msgType is
                // written only by the button that becomes checked.
                if (rbtnSMS.Checked)
                    this.msgType = (int)MessageType.SMS;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void rbtnEmail_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rbtnEmail.Checked)
                    this.msgType = (int)MessageType.Email;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }

        private void rbtnBoth_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rbtnBoth.Checked)
                    this.msgType = (int)MessageType.Both;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
            }
        }
        #endregion

        #region Designer Generated Code
        /// <summary>
        /// Disposes the designer's component container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both lists occupy the same area, lstGroups starts hidden and rbtnSMS
        /// starts checked. The form's Load, click, double-click and CheckedChanged handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addressBook));
            this.lstGroups = new System.Windows.Forms.ListView();
            this.clmGroupName = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstContacts = new System.Windows.Forms.ListView();
            this.clmFirstName = new System.Windows.Forms.ColumnHeader();
            this.clmLastName = new System.Windows.Forms.ColumnHeader();
            this.clmPhoneNumber = new System.Windows.Forms.ColumnHeader();
            this.clmEmail = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnSMS = new System.Windows.Forms.RadioButton();
            this.rbtnEmail = new System.Windows.Forms.RadioButton();
            this.rbtnBoth = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstGroups
            // 
            this.lstGroups.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstGroups.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmGroupName});
            this.lstGroups.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstGroups.FullRowSelect = true;
            this.lstGroups.GridLines = true;
            this.lstGroups.Location = new System.Drawing.Point(13, 33);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.Size = new System.Drawing.Size(387, 329);
            this.lstGroups.TabIndex = 4;
            this.lstGroups.UseCompatibleStateImageBehavior = false;
            this.lstGroups.View = System.Windows.Forms.View.List;
            this.lstGroups.Visible = false;
            this.lstGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstGroups_MouseDoubleClick);
            // 
            // clmGroupName
            // 
            this.clmGroupName.Text = "Group Name";
            this.clmGroupName.Width = 380;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(345, 381);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(54, 24);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(285, 381);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(54, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstContacts
            // 
            this.lstContacts.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstContacts.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lstContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmFirstName,
            this.clmLastName,
            this.clmPhoneNumber,
            this.clmEmail});
            this.lstContacts.FullRowSelect = true;
            this.lstContacts.GridLines = true;
            this.lstContacts.Location = new System.Drawing.Point(12, 33);
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.Size = new System.Drawing.Size(385, 329);
            this.lstContacts.TabIndex = 7;
            this.lstContacts.UseCompatibleStateImageBehavior = false;
            this.lstContacts.View = System.Windows.Forms.View.List;
            this.lstContacts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstContacts_MouseDoubleClick);
            // 
            // clmFirstName
            // 
            this.clmFirstName.Text = "First Name";
            this.clmFirstName.Width = 83;
            // 
            // clmLastName
            // 
            this.clmLastName.Text = "Last Name";
            this.clmLastName.Width = 83;
            // 
            // clmPhoneNumber
            // 
            this.clmPhoneNumber.Text = "Phone Number";
            this.clmPhoneNumber.Width = 105;
            // 
            // clmEmail
            // 
            this.clmEmail.Text = "Email";
            this.clmEmail.Width = 108;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(21, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 21);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // rbtnSMS
            // 
            this.rbtnSMS.AutoSize = true;
            this.rbtnSMS.Checked = true;
            this.rbtnSMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnSMS.Location = new System.Drawing.Point(109, 385);
            this.rbtnSMS.Name = "rbtnSMS";
            this.rbtnSMS.Size = new System.Drawing.Size(54, 18);
            this.rbtnSMS.TabIndex = 10;
            this.rbtnSMS.TabStop = true;
            this.rbtnSMS.Text = "SMS";
            this.rbtnSMS.UseVisualStyleBackColor = true;
            this.rbtnSMS.CheckedChanged += new System.EventHandler(this.rbtnSMS_CheckedChanged);
            // 
            // rbtnEmail
            // 
            this.rbtnEmail.AutoSize = true;
            this.rbtnEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnEmail.Location = new System.Drawing.Point(163, 385);
            this.rbtnEmail.Name = "rbtnEmail";
            this.rbtnEmail.Size = new System.Drawing.Size(56, 18);
            this.rbtnEmail.TabIndex = 11;
            this.rbtnEmail.Text = "Email";
            this.rbtnEmail.UseVisualStyleBackColor = true;
            this.rbtnEmail.CheckedChanged += new System.EventHandler(this.rbtnEmail_CheckedChanged);
            // 
            // rbtnBoth
            // 
            this.rbtnBoth.AutoSize = true;
            this.rbtnBoth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnBoth.Location = new System.Drawing.Point(220, 385);
            this.rbtnBoth.Name = "rbtnBoth";
            this.rbtnBoth.Size = new System.Drawing.Size(53, 18);
            this.rbtnBoth.TabIndex = 12;
            this.rbtnBoth.Text = "Both";
            this.rbtnBoth.UseVisualStyleBackColor = true;
            this.rbtnBoth.CheckedChanged += new System.EventHandler(this.rbtnBoth_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 385);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Sending Option:";
            // 
            // addressBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(409, 425);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rbtnBoth);
            this.Controls.Add(this.rbtnEmail);
            this.Controls.Add(this.rbtnSMS);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstGroups);
            this.Controls.Add(this.lstContacts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "addressBook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "jalnelia - Address Book";
            this.Load += new System.EventHandler(this.addressBook_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
