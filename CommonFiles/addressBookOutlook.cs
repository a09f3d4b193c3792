/*
 * A dialog that lets the user pick message recipients from one of four sources (a web-service
 * address book, the Outlook contacts folder, Outlook suggested contacts or the Exchange global
 * address list) and appends them to the owning SendMessage form. On load it sets the sending
 * option to SMS, shows either the group list or the contact list according to sendMessage.isIndv,
 * and selects source 0, which raises cboLocation_SelectedIndexChanged to fill the visible list.
 * Service lists are fetched on a BackgroundWorker and marshalled back row by row; Outlook lists
 * are read on the calling thread. The Add button or a double click runs AddRecipients, whose
 * builders turn the selected rows into ";"-joined entries, append them to sendMessage.txtDest,
 * record group data on sendMessage and close the form. Most methods catch their own exceptions and
 * pass them to ApplicationLogger.ErrorLog instead of letting them propagate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using CommonFiles.ukContact;
using CommonFiles.ukGroup;
using System.Linq;
using Exception = System.Exception;


namespace CommonFiles
{
    /// <summary>
    /// Recipient picker form; it holds a reference to the SendMessage form it writes into, plus the
    /// service credentials used for each web-service call.
    /// </summary>
    public class addressBookOutlook : Form
    {
        #region Variables
        
        /// <summary>
        /// Cast directly from sendMessage.isIndv, so 0 means the group list and 1 the individual
        /// list; the checks on isIndv == 1 elsewhere rely on Individual staying at 1.
        /// </summary>
        private enum ContactType
        {
            Group,
            Individual
        }

        /// <summary>
        /// Stored as an int in sendMessage.msgType (None 0, Email 1, SMS 2, Both 3); its ToString
        /// name also becomes part of group keys, e.g. "(SMS)".
        /// </summary>
        private enum MessageType
        {
            None, 
            Email,
            SMS,
            Both
        }

        /// <summary>
        /// The values are cast straight from cboLocation.SelectedIndex, so their order must match
        /// the combo items added in InitializeComponent: index 0 is the service book, 1 Outlook
        /// contacts, 2 suggested contacts and 3 the global address list.
        /// </summary>
        private enum AddressBook
        {
            Addressbook2sms,
            OutlookContacts,
            OutlookSuggestedContacts,
            OutlookGlobalAddressList
        }

        /// <summary>
        /// Separator between entries in txtDest and in member lists; it also joins the two halves
        /// of a Both value, so "phone;email" counts as two items once split on it.
        /// </summary>
        static string delimiter = ";";
        /// <summary>
        /// The owning form; this dialog reads isIndv and msgType from it and writes txtDest,
        /// OutlookAddressBook, DictRecipients, GroupContactList and DtGroupDBContacts.
        /// </summary>
        public  SendMessage     sendMessage;
        /// <summary>
        /// Holds the Items collection most recently read; suggContact, contact and
        /// getLocalContactDetailsByEmail each reassign it before looping over it.
        /// </summary>
        Items                   OutlookItems;
        /// <summary>
        /// get2smsContacts, get2smsGroups and get2smsGroupMembers declare locals with these same
        /// names, so the service calls there fill the locals, not these fields.
        /// </summary>
        string[][]              contactList     = new string[100][];
        string[][]              groupList       = new string[100][];
        string                  resultText      = string.Empty;
        string                  code            = string.Empty;
        string                  xml             = string.Empty;
        string                  username        = string.Empty;
        string                  password        = string.Empty;
        /// <summary>
        /// Index of the chosen source, kept apart from the combo so the background fetch and
        /// bgOutlookWorker can read it; a service reply is only shown while this is still 0.
        /// </summary>
        int                     addrBookType    = 0;
        
        //
        // Outlook Global Address variables..
        //
        private Microsoft.Office.Interop.Outlook.NameSpace ns = null;
        /// <summary>
        /// One Outlook Application created with the form; the global address list methods take
        /// their MAPI namespace from it, while the folder readers create an Application of their
        /// own on each call.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application app = new Microsoft.Office.Interop.Outlook.Application();
        System.Collections.IList folderList = new System.Collections.ArrayList();
		private ListView lstGroups;
		private ColumnHeader clmGroupName;
		private Button btnAdd;
		private Button btnCancel;
        private ListView lstContacts;
        private ColumnHeader clmFirstName;
        private ColumnHeader clmLastName;
        private ColumnHeader clmPhoneNumber;
        private GroupBox groupBox1;
        private ComboBox cboLocation;
        private Label label2;
        private RadioButton rdBoth;
        private RadioButton rdEmail;
        private RadioButton rdSMS;
        private ColumnHeader clmEmail;
        private Label label1;
        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// Stores the owning form and the credentials; nothing is loaded here, as the lists fill
        /// only once Load selects a source.
        /// </summary>
        public addressBookOutlook(SendMessage F,string userName, string passWord)
		{
            // Builds and wires the controls first, so the fields below can be set before Load
            // runs.
            InitializeComponent();
            sendMessage = F;
            username    = userName;
            password    = passWord;
		}

        /// <summary>
        /// Form load function...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void addressBook_Load ( object sender , EventArgs e )
		{
            // Load handler; it must finish before any list is filled because the source selection
            // at its end triggers the first fetch.
            try
            {
                //
                // set default sending message type to SMS
                //
                sendMessage.msgType = (int)MessageType.SMS;
                //
                // check if the message is individual or group..
                //
                switch ((ContactType)sendMessage.isIndv)
                {
                    // isIndv 0: only group names are shown and picked.
                    case ContactType.Group:
                        //
                        // If group, set group list visible..
                        //
                        lstGroups.Visible = true;
                        // Both lists occupy the same area of the form, so exactly one is kept
                        // visible.
                        lstContacts.Visible = false;
                        break;
                    // isIndv 1: individual contacts with their four columns are shown.
                    case ContactType.Individual:
                        //
                        // If individual, set individual list visible..
                        //
                        lstContacts.Visible = true;
                        lstGroups.Visible = false;
                        break;
                }
                // Reset before the combo is set so that a service reply, which checks this field,
                // is accepted for the initial load.
                addrBookType = 0;
                // The combo starts with no selection (-1), so setting 0 raises
                // SelectedIndexChanged, which clears both lists and starts the background fetch
                // from the service book.
                cboLocation.SelectedIndex = addrBookType;
            }
            catch (Exception loadException)
            {
                // Failures are logged with the form and method name; the form still opens,
                // possibly with an empty list.
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, loadException, username, false);
            }
		}

        /// <summary>
        /// Starts the service book fetch off the UI thread; no argument is passed, as the worker
        /// reads isIndv and the credentials from the form.
        /// </summary>
        public void backgroundWorkerLoad()
        {
            try
            {
                System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
                // The DoWork handler runs on a thread-pool thread, so every list change it causes
                // has to be marshalled through Invoke.
                bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork_Address);
                // BackgroundWorker raises RunWorkerCompleted on the thread that started it, here
                // the UI thread, so showing a message box there is allowed.
                bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Address);
                // Returns at once; rows appear later as the worker adds them.
                bgWorker.RunWorkerAsync();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }

        /// <summary>
        /// Chooses the group or contact fetch by isIndv; any other value fetches nothing.
        /// </summary>
        private void bgWorker_DoWork_Address(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // isIndv is read at the moment the worker runs, not when it was started.
                switch ((ContactType)sendMessage.isIndv)
                {
                    case ContactType.Group:
                        get2smsGroups();
                        break;
                    case ContactType.Individual:
                        get2smsContacts();
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Because the exception is caught here, e.Error in the completion handler stays
                // null for failures inside these calls.
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }

        /// <summary>
        /// Runs after the fetch; it only reports an error that escaped DoWork.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Address(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Null in the normal case because DoWork catches its own exceptions.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }
        //
        // Get jalnelia Contact List
        //
        private void get2smsContacts()
        {
            // Fresh locals per call, so two overlapping fetches do not share result buffers.
            string[][]          contactList     = new string[100][];
            string              resultText      = string.Empty;
            string              code            = string.Empty;
            string              xml             = string.Empty;
            try
            {
                // Web-service proxy for the contact list.
                Contact contact                 = new Contact();
                // Uses the system default proxy and passes on its credentials, so the call goes
                // through the same proxy as other web requests on the machine.
                contact.Proxy                   = System.Net.WebRequest.DefaultWebProxy;
                contact.Proxy.Credentials       = System.Net.WebRequest.DefaultWebProxy.Credentials;
                // The reply comes back both as XML (used here) and through the ref arguments; only
                // the XML is parsed.
                xml                             = contact.List(username, password,ref contactList,ref resultText, ref code);
                // An empty reply leaves the list as it is. Only a non-empty reply clears and
                // refills it, and only while the service book is still the chosen source.
                if (xml != string.Empty && addrBookType == (int)AddressBook.Addressbook2sms) load2smsContacts(xml,lstContacts);
                // Cleared after use; the local goes out of scope anyway at method end.
                xml                             = string.Empty;
            }
            catch (Exception contactsException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, contactsException, username, false);
            }
        }

        /// <summary>
        /// Parse XML for contacts function
        /// </summary>
        /// <param name="xml"></param>
        private void load2smsContacts(string xml, ListView lstview)
        {
            // Parses the reply and refills the given list; called on the worker thread.
            try
            {
                // A reply that is not well-formed XML makes LoadXml throw, which is logged and
                // leaves the list untouched because the clear below has not yet run.
                System.Xml.XmlDocument  doc                 = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.XmlElement   root                = doc.DocumentElement;
                // The "//Record" path matches Record elements at any depth, not only children of
                // the root.
                System.Xml.XmlNodeList  recordslist         = root.SelectNodes("//Record");
                // The clear is marshalled to the UI thread with Invoke because this method runs on
                // the worker thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(lstview.Items.Clear));
                // Each Record must carry FirstName, LastName, PhoneNumber and EmailAddress
                // children; if one is missing the indexer returns null, the InnerText read throws,
                // and the rows already added stay while the rest are skipped.
                foreach (System.Xml.XmlNode node in recordslist)
                {
                    string              firstName           = node["FirstName"].InnerText;
                    string              lastName            = node["LastName"].InnerText;
                    string              phoneNumber         = node["PhoneNumber"].InnerText;
                    string              EmailID             = node["EmailAddress"].InnerText;
                    // Each row is marshalled separately, so rows appear one at a time while
                    // parsing continues.
                    addListviewRow(lstview, firstName, lastName, phoneNumber,EmailID);
                }
            }
            catch (Exception loadXMLException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, loadXMLException, username, false);
            }
        }

        //
        // Get jalnelia Group List
        //
        private void get2smsGroups()
        {
            // Locals matching the ref arguments of the group list call.
            string[][]                  groupList           = new string[100][];
            string                      code                = string.Empty;
            string                      resultText          = string.Empty;
            string                      xml                 = string.Empty;
            try
            {
                // Web-service proxy for the group list, set up with the same default proxy as the
                // contact fetch.
                ukGroup.Group           group               = new ukGroup.Group();
                group.Proxy                     = System.Net.WebRequest.DefaultWebProxy;
                group.Proxy.Credentials         = System.Net.WebRequest.DefaultWebProxy.Credentials;
                // Only the XML result is used; groupList, resultText and code are filled but not
                // read.
                xml                             = group.List(username, password, ref groupList, ref resultText, ref code);
                // As with contacts, an empty reply leaves the list unchanged and a late reply is
                // dropped once another source has been chosen.
                if (xml != string.Empty && addrBookType == (int)AddressBook.Addressbook2sms) load2smsGroups(xml, lstGroups);
                xml                             = string.Empty;
            }
            catch (Exception groupsException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, groupsException, username, false);
            }
        }

        /// <summary>
        /// Parse XML for groups function
        /// </summary>
        /// <param name="xml"></param>
        private void load2smsGroups(string xml, ListView lstview)
        {
            // Same parse-then-refill flow as load2smsContacts, reading only group names.
            try
            {
                System.Xml.XmlDocument  doc                 = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.XmlElement   root                = doc.DocumentElement;
                // Group elements are matched at any depth in the reply.
                System.Xml.XmlNodeList  recordslist         = root.SelectNodes("//Group");
                // Marshalled clear, since the caller runs on the worker thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(lstview.Items.Clear));
                foreach (System.Xml.XmlNode node in recordslist)
                {
                    // A Group without a GroupName child makes this throw, which ends the loop and
                    // leaves the rows already added.
                    string              groupName           = node["GroupName"].InnerText;
                    // Group rows fill only the first column; the other three are empty strings.
                    addListviewRow(lstview, groupName, "", "", "");
                }
            }
            catch (Exception loadXMLException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, loadXMLException, username, false);
            }
        }

        /// <summary>
        /// Adds a row to the contact list or the group list..
        /// </summary>
        /// <param name="clmFirstName"></param>
        /// <param name="clmLastName"></param>
        /// <param name="clmPhoneNumber"></param>
        public void addRow(string clmFirstName,string clmLastName,string clmPhoneNumber,string clmEmailID)
        {
            // Adds one row to whichever list isIndv selects, re-entering itself on the UI thread
            // when called from another thread.
            try
            {
                //
                // Check if this is individual (or) a Group..
                //
                if (sendMessage.isIndv == (int)ContactType.Individual)
                {
                    //
                    // Individual..
                    //
                    if (lstContacts.InvokeRequired)
                    {
                        // Re-invokes this same method on the UI thread with the same arguments,
                        // then returns so the row is not added twice.
                        this.Invoke(new EventListViewDelegate(addRow), new object[] { clmFirstName, clmLastName, clmPhoneNumber, clmEmailID });
                        return;
                    }
                    // Contact rows follow the column order first name, last name, phone, e-mail,
                    // which the recipient builders read by position.
                    ListViewItem item = new System.Windows.Forms.ListViewItem(clmFirstName);
                    item.SubItems.Add(clmLastName);
                    item.SubItems.Add(clmPhoneNumber);
                    item.SubItems.Add(clmEmailID);
                    lstContacts.Items.Add(item);
                    // Setting Details each time keeps the columns visible; the designer already
                    // sets it.
                    lstContacts.View = System.Windows.Forms.View.Details;
                }
                else
                {
                    //
                    // Group..
                    //
                    if (lstGroups.InvokeRequired)
                    {
                        // Same marshalling as the individual branch, checked against the group
                        // list.
                        this.Invoke(new EventListViewDelegate(addRow), new object[] { clmFirstName, clmLastName, clmPhoneNumber,clmEmailID });
                        return;
                    }
                    // Group rows get three cells; the e-mail argument is not added here.
                    ListViewItem item = new System.Windows.Forms.ListViewItem(clmFirstName);
                    item.SubItems.Add(clmLastName);
                    item.SubItems.Add(clmPhoneNumber);
                    lstGroups.Items.Add(item);
                    lstGroups.View = System.Windows.Forms.View.Details;
                }
            }
            catch (Exception addRowException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, addRowException, username, false);
            }
        }

        /// <summary>
        /// Delegate..
        /// </summary>
        /// <param name="clmFirstName"></param>
        /// <param name="clmLastName"></param>
        /// <param name="clmPhoneNumber"></param>
        private delegate void EventListViewDelegate(string clmFirstName,string clmLastName,string clmPhoneNumber,string clmEmailID);
        /// <summary>
        /// Signature matches addListviewRow so Invoke can call it with the same five arguments.
        /// </summary>
        private delegate void ListViewDelegate(System.Windows.Forms.ListView lstview,string firstName, string lastName, string phoneNumber, string EmailID);

        /// <summary>
        /// Adds one row to the given list from any thread; the service loaders and the Outlook
        /// group readers all add rows through it.
        /// </summary>
        public void addListviewRow(ListView lstview,string firstName, string lastName, string phoneNumber, string EmailID)
        {
            try
            {
                // The form is asked, not the list: under Mono a list without a handle yet answers
                // false on every thread.
                if (this.InvokeRequired)
                {
                    // Invoke blocks until the UI thread has added the row, then this call returns
                    // without adding again.
                    this.Invoke(new ListViewDelegate(addListviewRow), new object[] { lstview, firstName, lastName, phoneNumber, EmailID });
                    return;
                }
                // First cell is the item text; SubItems[1..3] hold last name, phone and e-mail,
                // matching the positions the builders read.
                ListViewItem item = new System.Windows.Forms.ListViewItem(firstName);
                item.SubItems.Add(lastName);
                item.SubItems.Add(phoneNumber);
                item.SubItems.Add(EmailID);
                // Group lists get the empty strings too, so their rows also carry four cells even
                // though only one column is shown.
                lstview.Items.Add(item);
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }
        #region "Get jalnelia or Outlook - Recipients
        /// <summary>
        /// Get Selected Recipients...
        /// </summary>
        private void getRecipientDetails()
        {
            // Runs AddRecipients on a worker thread using addrBookType, not the current combo
            // index.
            try
            {
                System.ComponentModel.BackgroundWorker bgOutlookWorker = new System.ComponentModel.BackgroundWorker();
                // The DoWork handler reads msgType and addrBookType when the worker starts.
                bgOutlookWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgOutlookWorker_DoWork_Address);
                bgOutlookWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgOutlookWorker_RunWorkerCompleted_Address);
                // Asynchronous; the caller continues before recipients are added.
                bgOutlookWorker.RunWorkerAsync();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Converts the stored ints back to the enums and hands them to the same dispatcher the
        /// buttons use.
        /// </summary>
        private void bgOutlookWorker_DoWork_Address(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // An int outside 0..3 still casts without error and simply matches no case in the
                // builders.
                MessageType msgType = (MessageType)sendMessage.msgType;
                AddressBook addrType = (AddressBook)addrBookType;
                AddRecipients(addrType, msgType);
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }

        /// <summary>
        /// Shows any error that escaped the worker; unlike the load completion handler it has no
        /// try block of its own.
        /// </summary>
        private void bgOutlookWorker_RunWorkerCompleted_Address(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "btn Close"
        /// <summary>
        /// Button Close Click Event..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching txtDest, so nothing picked is kept.
            Close();
        }
        #endregion

        #region "btn Add"
        /// <summary>
        /// Button Add Click Event...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Controls are disabled while recipients are built, and re-enabled after the try/catch
            // so a failure still restores them.
            try
            {
                //
                // Change all control's status to false..
                //
                changeControlStatus(false);
                //
                // Get address book type (sms/outlook contacts/outlook global addres book).
                //
                MessageType msgType = (MessageType)sendMessage.msgType;
                // Reads the combo directly, so the source shown on screen is the one used.
                AddressBook addrType = (AddressBook)cboLocation.SelectedIndex;
                //
                // Set OutlookAddressBook = 0 for individual recipients and 1 for group recipients.
                //
                sendMessage.OutlookAddressBook = sendMessage.isIndv == 1 ? 0 : 1;
                // Most builders close the form when done; changeControlStatus(true) then runs on
                // the closing form.
                AddRecipients(addrType, msgType);
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);  
            }
            //
            // Change back all controls's status to default..
            //
            changeControlStatus(true);
        }

        /// <summary>
        /// is Group..
        /// Get jalnelia recipients...
        /// </summary>
        private void get2SMSRecipients(MessageType msgType, ContactType contact)
        {
            // Service book dispatcher: groups go by name, individuals by their list columns.
            try
            {
                // The value comes from isIndv; any value other than 0 or 1 does nothing.
                switch (contact)
                {
                    case ContactType.Individual:
                        getIndividualList(msgType);
                        break;
                    case ContactType.Group:
                        getGroupList(msgType);
                        break;
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }

        /// <summary>
        /// Get jalnelia group list
        /// </summary>
        private void getGroupList(MessageType msgType)
        {
            // listString collects the keys added to txtDest; phoneNumber is never filled in this
            // method.
            string listString = string.Empty;
            string phoneNumber = string.Empty;
            // Marks the selection as group recipients on the owning form.
            sendMessage.OutlookAddressBook = 1;
            try
            {
                // The selection count is read once; each selected group becomes one key.
                for (int i = 0, j = lstGroups.SelectedItems.Count; i < j; i++)
                {
                    // The key is the group name plus the sending option, e.g. "Friends" with SMS
                    // becomes "Friends(SMS)", so the same group can be present once per option.
                    string listValue = lstGroups.SelectedItems[i].Text;
                    //
                    // Assign key as group name..
                    //
                    listValue = listValue + "(" + msgType.ToString() + ")";
                    //
                    // If Key exists, then remove and add the list..
                    //
                    if (sendMessage.DictRecipients.ContainsKey(listValue))
                    {
                        // Picking a group again with the same option replaces its entry instead of
                        // adding a second one with the same key.
                        sendMessage.DictRecipients.Remove(listValue);
                    }
                    // SMS, Email and Both all store the same marker value; None stores nothing
                    // here but the key is still written to GroupContactList and txtDest below.
                    switch (msgType)
                    {
                        //
                        // Assign value as 2SMSGROUP..
                        //
                        case MessageType.SMS:
                            // The marker value tells the send step the key names a service-side
                            // group rather than a list of numbers.
                            sendMessage.DictRecipients.Add(listValue, "2SMSGROUP");
                            break;
                        case MessageType.Email:
                            sendMessage.DictRecipients.Add(listValue, "2SMSGROUP");
                            break;
                        case MessageType.Both:
                            sendMessage.DictRecipients.Add(listValue, "2SMSGROUP");
                            break;
                    }
                    // The send reads service groups from GroupContactList, keyed like txtDest.
                    sendMessage.GroupContactList[listValue] = (int)msgType;
                    //
                    // Just make sure the listString is empty, if length is zero sometimes return 1 or another character just to skip...
                    //
                    if (phoneNumber.Length <= 1) phoneNumber = string.Empty;
                    //
                    // Append phone number..
                    //
                    listString = listString != string.Empty ? listString + delimiter + listValue : listValue;
                }
                // Appends with ";" when txtDest already has text, else uses the list alone; e.g.
                // "Ann Lee(0700)" plus groups Friends and Work with SMS gives "Ann
                // Lee(0700);Friends(SMS);Work(SMS)". With no group selected and txtDest non-empty,
                // a trailing ";" is appended.
                sendMessage.txtDest.Text = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + listString : listString;
                // The dialog closes after a successful add; after an exception it stays open.
                Close();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false); 
            }
            
        }

        /// <summary>
        /// Get jalnelia individual list
        /// </summary>
        /// <param name="msgType"></param>
        private void getIndividualList(MessageType msgType)
        {
            // Builds "First Last(value)" entries from the selected contact rows, where the value
            // depends on the sending option.
            string listString = string.Empty;
            string phoneNumber = string.Empty;
            try
            {
                // Selected rows are read in the order the ListView reports them.
                for (int i = 0, j = lstContacts.SelectedItems.Count; i < j; i++)
                {
                    // Columns by position: 0 first name, 1 last name, 2 phone, 3 e-mail; a row
                    // with fewer cells makes SubItems throw, which ends the whole add.
                    string firstName = lstContacts.SelectedItems[i].Text;
                    string lastName = lstContacts.SelectedItems[i].SubItems[1].Text;
                    string phone = lstContacts.SelectedItems[i].SubItems[2].Text;
                    string email = lstContacts.SelectedItems[i].SubItems[3].Text;


                    // MessageType.None matches no case, so phoneNumber stays empty and the row is
                    // skipped.
                    switch (msgType)
                    {
                        case MessageType.SMS:
                            phoneNumber = phone; 
                            break;
                        case MessageType.Email:
                            phoneNumber = email; 
                            break;
                        case MessageType.Both:
                            // Both values present gives "phone;email"; with one missing only the
                            // other is kept, e.g. phone "0700" and no e-mail gives "0700" with no
                            // stray ";".
                            if (phone != "" && email != "") 
                            {
                                phoneNumber = phone + delimiter + email; 
                            }
                            else 
                            {
                                phoneNumber = phone + email; 
                            }
                            break;

                    }
                    //
                    // Just make sure the listString is empty, if length is zero sometimes return 1 or another character just to skip...
                    //
                    if (phoneNumber.Length <= 1) phoneNumber = string.Empty;
                    //
                    // Append phone number
                    //
                    if (phoneNumber != string.Empty)
                    {
                        // Entry format is first name, space, last name, then the value in
                        // brackets, e.g. "Ann Lee(0700;value)"; entries are joined with ";".
                        listString = listString != string.Empty ? listString + delimiter + firstName + " " + lastName + "(" + phoneNumber + ")" : firstName + " " + lastName + "(" + phoneNumber + ")";
                    }
                    // Reset so a skipped row cannot reuse the previous row's value.
                    phoneNumber = string.Empty;
                }
                // txtDest is only touched when at least one row produced an entry.
                if (listString != string.Empty) sendMessage.txtDest.Text = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + listString : listString;
                // Closes after the selection has been written.
                Close();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Appends the selected recipients to the destination text, based on the selected sending option...
        /// </summary>
        private void addText()
        {
            // Builds a plain ";"-separated string from the selection using the radio buttons
            // rather than sendMessage.msgType, then replaces txtDest with it and closes.
            try
            {
                // Starts from the current text plus ";" so the new entries follow the old ones.
                string sendValue = sendMessage.txtDest.Text + ";";
                string entry;
                if (rdSMS.Checked)
                {
                    if (sendMessage.isIndv == 1)
                    {
                        for (int j = 0; j < lstContacts.SelectedItems.Count; j++)
                        {
                            // Column 2 holds the phone number.
                            entry = lstContacts.SelectedItems[j].SubItems[2].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }
                    else
                    {
                        for (int j = 0; j < lstGroups.SelectedItems.Count; j++)
                        {
                            // For groups only the name is used, whatever the option.
                            entry = lstGroups.SelectedItems[j].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }

                    // Drops the final ";" that each appended entry leaves.
                    sendValue = sendValue.Substring(0, sendValue.Length - 1);
                    //
                    // Format message recipient start with ';' then remove it.
                    //
                    string firstChar = sendValue.Substring(0, 1);
                    // When txtDest was empty the string starts with ";", which is removed: "" and
                    // phone "0700" give ";0700;", then ";0700", then "0700". With empty txtDest
                    // and no selection the string becomes "" and Substring(0, 1) throws, which is
                    // logged and leaves txtDest unchanged.
                    if (firstChar.Equals(";"))
                    {
                        sendValue = sendValue.Substring(1);
                    }
                }
                else if (rdEmail.Checked)
                {

                    if (sendMessage.isIndv == 1)
                    {
                        for (int j = 0; j < lstContacts.SelectedItems.Count; j++)
                        {
                            // Column 3 holds the e-mail address.
                            entry = lstContacts.SelectedItems[j].SubItems[3].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }
                    else
                    {
                        for (int j = 0; j < lstGroups.SelectedItems.Count; j++)
                        {
                            entry = lstGroups.SelectedItems[j].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }

                    // Same trailing and leading ";" trimming as the SMS branch.
                    sendValue = sendValue.Substring(0, sendValue.Length - 1);
                    //
                    // Format message recipient start with ';' then remove it.
                    //
                    string firstChar = sendValue.Substring(0, 1);
                    if (firstChar.Equals(";"))
                    {
                        sendValue = sendValue.Substring(1);
                    }

                }
                else if (rdBoth.Checked)
                {
                    if (sendMessage.isIndv == 1)
                    {
                        for (int j = 0; j < lstContacts.SelectedItems.Count; j++)
                        {
                            // Both puts phone and e-mail as two separate entries, e.g.
                            // "0700;value".
                            entry = lstContacts.SelectedItems[j].SubItems[2].Text + ";" + lstContacts.SelectedItems[j].SubItems[3].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }
                    else
                    {
                        for (int j = 0; j < lstGroups.SelectedItems.Count; j++)
                        {
                            entry = lstGroups.SelectedItems[j].Text;
                            sendValue = sendValue + entry + ";";
                        }
                    }

                    // Same trimming as the other branches.
                    sendValue = sendValue.Substring(0, sendValue.Length - 1);
                    //
                    // Format message recipient start with ';' then remove it.
                    //
                    string firstChar = sendValue.Substring(0, 1);
                    if (firstChar.Equals(";"))
                    {
                        sendValue = sendValue.Substring(1);
                    }
                }
                // Replaces, not appends: sendValue already contains the previous text.
                sendMessage.txtDest.Text = sendValue;
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            // Closes even when building failed.
            Close();
        }

        /// <summary>
        /// Function to add recipient..
        /// jalnelia, outlook contact, outlook global address book..
        /// </summary>
        private void AddRecipients(AddressBook addrType, MessageType msgType)
        {
            // Central dispatcher used by the Add button, both double-click handlers and the
            // background worker.
            try
            {
 
                // Only the service book path passes the list type explicitly; the Outlook paths
                // read isIndv inside addOutlookRecipient.
                switch (addrType)
                {
                    case AddressBook.Addressbook2sms:
                        //
                        // Get recipients from bridetix/jalnelia..
                        //
                        get2SMSRecipients(msgType, (ContactType)sendMessage.isIndv);
                        break;                              
                    // All three Outlook sources share one builder; the source only matters when
                    // group members must be looked up.
                    case AddressBook.OutlookContacts:
                        addOutlookRecipient(AddressBook.OutlookContacts,msgType);
                        break;
                    case AddressBook.OutlookGlobalAddressList:
                        addOutlookRecipient(AddressBook.OutlookGlobalAddressList, msgType);
                        break;
                    case AddressBook.OutlookSuggestedContacts:
                        addOutlookRecipient(AddressBook.OutlookSuggestedContacts, msgType);
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Builders log their own errors, so this catch mostly covers the enum cast and
                // dispatch.
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Procedure for single recipient...
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="msgType"></param>
        private void addOutlookRecipient(AddressBook addrType, MessageType msgType)
        {
            // Chooses group or individual handling for an Outlook source by isIndv.
            try
            {
                switch ((ContactType)sendMessage.isIndv)
                {
                    //
                    // If group list, Group only..
                    //
                    case ContactType.Group:
                        // Groups need their members looked up in Outlook before anything is
                        // written.
                        getGroupDetails(addrType, msgType);
                        break;
                    //
                    // If individual list, Individual only..
                    //
                    case ContactType.Individual:
                        // Individuals are built straight from the list columns.
                        getContactDetails(addrType, msgType);
                        break;
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Individual group members..
        /// </summary>
        private void getContactDetails(AddressBook addrType, MessageType msgType)
        {
            // Builds entries from the selected contact rows; addrType is not read, so all Outlook
            // sources produce the same format.
            string memberList = string.Empty;
            string phoneNumber = string.Empty;
            try
            {
                // Count read once; each selected row yields at most one entry.
                for (int i = 0, j = lstContacts.SelectedItems.Count; i < j; i++)
                {
                    // Column positions match those set by contact, suggContact and globalAddList.
                    string phone = lstContacts.SelectedItems[i].SubItems[2].Text;
                    string emailID = lstContacts.SelectedItems[i].SubItems[3].Text;
                    string firstName = lstContacts.SelectedItems[i].Text;
                    string lastName = lstContacts.SelectedItems[i].SubItems[1].Text;
                    //
                    // get phone number based on the msgtype..
                    //
                    if (msgType == MessageType.SMS)     phoneNumber = phone;
                    if (msgType == MessageType.Email)   phoneNumber = emailID;
                    // Unlike getIndividualList, Both always joins the two values, so a row with
                    // only a phone gives "0700;".
                    if (msgType == MessageType.Both)    phoneNumber = phone + delimiter + emailID;

                    // Drops values of length 0 or 1; e.g. Both with no phone and no e-mail gives
                    // ";" (length 1), which is emptied here and the row skipped.
                    if (phoneNumber.Length <= 1) phoneNumber = string.Empty;

                    if (phoneNumber != string.Empty)
                    {
                        // Same "First Last(value)" format as the service book entries.
                        memberList = memberList != string.Empty ? memberList + delimiter + firstName + " " + lastName + "(" + phoneNumber + ")" : firstName + " " + lastName + "(" + phoneNumber + ")";
                    }
                    // Reset so the next row starts with no value.
                    phoneNumber = string.Empty; 
                }
                // As in getIndividualList, txtDest is left untouched when nothing usable was selected.
                if (memberList != string.Empty) sendMessage.txtDest.Text    = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + memberList : memberList;
                // Closes once the selection is written.
                Close();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Remove text after the last '(' in the group name...
        /// for eg: Outlook Group (OutlookContacts)
        /// will remove the '(OutlookContacts)' and return Outlook Group..
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private String getGroupNameOnly(string groupName)
        {
            // Removes the last "(" and everything after it, e.g. "Friends(SMS)" gives "Friends"
            // and "A (x)(SMS)" gives "A (x)". A name with no "(" returns "", as does a null name,
            // whose exception is logged.
            try
            {
                if (groupName.Contains("("))
                {
                    return groupName.Substring(0, groupName.LastIndexOf("("));
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            return "";
        }

        /// <summary>
        /// Group Members..
        /// </summary>
        private void getGroupDetails(AddressBook addrType, MessageType msgType)
        {
            // Builds group recipients for an Outlook source by expanding each selected group into
            // its members' numbers or addresses.
            string listValue = string.Empty;
            string listString = string.Empty;
            string val = string.Empty;
            string listSelected = string.Empty;
            // Marks the selection as group recipients on the owning form.
            sendMessage.OutlookAddressBook = 1;
            try
            {
                // One key per selected group, formed as in getGroupList.
                for (int i = 0, j = lstGroups.SelectedItems.Count; i < j; i++)
                {
                    // The visible group name; the option is added below to make the key.
                    listSelected = lstGroups.SelectedItems[i].Text;
                    //
                    // Assign key as group name..
                    //
                    listSelected = listSelected + "(" + msgType.ToString() + ")";
                    //
                    // If Key exists, then remove and add the list..
                    //
                    if (sendMessage.DictRecipients.ContainsKey(listSelected))
                    {
                        // The old entry is removed before lookup, so if the new lookup yields
                        // nothing the group disappears from DictRecipients.
                        sendMessage.DictRecipients.Remove(listSelected);
                    }

                    // Only the Outlook contacts folder and the global address list expand members
                    // here.
                    switch (addrType)
                    {
                        //
                        // Outlook contacts..
                        //
                        case AddressBook.OutlookContacts:
                            // The option suffix is stripped again so the name matches the
                            // distribution list name in Outlook.
                            listValue = getOutlookGroupMemberDetails(getGroupNameOnly(listSelected), msgType);
                            break;
                        //
                        // Outlook Global Address List..
                        //
                        case AddressBook.OutlookGlobalAddressList:
                            // Global address list groups are matched by name among Exchange
                            // distribution lists.
                            listValue = getGALGroupMemberDetails(getGroupNameOnly(listSelected), msgType);
                            break;
                    }
                    // A group is added only when at least one member produced a value.
                    if (listValue != string.Empty)
                    {
                        listString = listString != string.Empty ? listString + delimiter + listSelected : listSelected;
                        // The dictionary value is the ";"-joined member list, e.g. "0700;0711".
                        sendMessage.DictRecipients.Add(listSelected, listValue); 
                        // The send reads an Outlook group as one row per member in DtGroupDBContacts.
                        foreach (string member in listValue.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries))
                            sendMessage.DtGroupDBContacts.Rows.Add(listSelected, member.Contains("@") ? 1 : 2, member);
                    }
                    // Cleared so the next selection starts from an empty name.
                    listSelected = string.Empty;
                }
                

                // Appends the keys, not the members, to txtDest; the members travel in
                // DictRecipients and DtGroupDBContacts.
                if (listString != string.Empty) sendMessage.txtDest.Text = sendMessage.txtDest.Text != "" ? sendMessage.txtDest.Text + delimiter + listString : listString;
                // Closes after the selection is written.
                Close();

            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false); 
            }
        }

        /// <summary>
        /// Add jalnelia group/contacts recipient...
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="msgType"></param>
        private void add2SMSMembers(AddressBook addrType,MessageType msgType)
        {
            // Dispatches by isIndv to the same group and individual builders as
            // addOutlookRecipient.
            try
            {
                switch ((ContactType)sendMessage.isIndv)
                {
                    //
                    // If group list, Group only..
                    //
                    case ContactType.Group:
                        getGroupDetails(addrType, msgType);
                        break;
                    //
                    // If individual list, Individual only..
                    //
                    case ContactType.Individual:
                        getContactDetails(addrType, msgType);
                        break;
                }


            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }
                
        /// <summary>
        /// get bridetix/jalnelia group members..
        /// </summary>
        private string get2smsGroupMembers(string groupName, MessageType msgType)
        {
            // Asks the service for the contacts of one group and returns their values joined by
            // ";"; returns "" on any failure.
            string listValue = string.Empty;
            try
            {
                string[][] contactList = new string[100][];
                string[] groupNames = new string[1];
                string resultText = string.Empty;
                string code = string.Empty;
                string result = string.Empty;
                // The service call takes an array of names; a single-element array asks for one
                // group.
                groupNames[0] = groupName;
                ukGroup.Group group = new ukGroup.Group();
                group.Proxy = System.Net.WebRequest.DefaultWebProxy;
                group.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                // Uses the same default proxy setup as the list fetches.
                result = group.ListContact(username, password, groupNames, ref contactList, ref resultText, ref code);
                // Parsing picks phone, e-mail or both from each returned record according to
                // msgType.
                listValue = getContactsFromXML(result, msgType);
            }   
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            return listValue;
        }

        /// <summary>
        /// Parse the xml..
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="msgType"></param>
        /// <returns></returns>
        private String getContactsFromXML(String xml, MessageType msgType)
        {
            // Parses Record elements and returns their values joined by ";" in document order; ""
            // when the XML cannot be parsed.
            string result = string.Empty;
            string phoneNumber = string.Empty;
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.XmlElement root = doc.DocumentElement;
                // Records are matched at any depth, as in load2smsContacts.
                System.Xml.XmlNodeList recordslist = root.SelectNodes("//Record");

                foreach (System.Xml.XmlNode node in recordslist)
                {
                    // Each Record needs PhoneNumber and EmailAddress children; a missing one
                    // throws, is logged, and the values collected so far are lost because result
                    // is returned empty only if nothing was added yet.
                    string phone = node["PhoneNumber"].InnerText;
                    string email = node["EmailAddress"].InnerText;
                    if (msgType == MessageType.SMS ) phoneNumber = phone;
                    if (msgType == MessageType.Email) phoneNumber = email;
                    // Both joins even when one half is empty, so "0700" with no e-mail gives
                    // "0700;".
                    if (msgType == MessageType.Both) phoneNumber = phone + delimiter + email;

                    // A value of length 0 or 1 (such as a lone ";") is dropped.
                    if (phoneNumber.Length <= 1) phoneNumber = string.Empty;

                    // Appends with ";" after the first value, e.g. "0700" then "0711" gives
                    // "0700;0711".
                    if (phoneNumber != string.Empty) result = result != string.Empty ? result + delimiter + phoneNumber : phoneNumber;
                    phoneNumber = string.Empty;
                }

                // Returned on success; the return after the catch covers the failure path.
                return result;
                
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            return result;
        }
        #endregion

        #region "Group contact list or contact list - MouseDoubleClick"
        /// <summary>
        /// Event - Mouse double click in the Group Name..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstGroups_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same flow as the Add button, without setting OutlookAddressBook first.
            try
            {
                //
                // Change controls status..
                //
                changeControlStatus(false);
                //
                // Get address book type (sms/outlook contacts/outlook global addres book).
                //
                MessageType msgType = (MessageType)sendMessage.msgType;
                // The source comes from the combo, not from addrBookType.
                AddressBook addrType = (AddressBook)cboLocation.SelectedIndex;
                AddRecipients(addrType,msgType);
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            //
            // Change back all controls status..
            //
            changeControlStatus(true);
        }


        /// <summary>
        /// Event - Mouse double click in the Contact Name..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstContacts_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same flow as the group double click, for the contact list.
            try
            {
                //
                // Change controls status..
                //
                changeControlStatus(false);
                //
                // Get address book type (sms/outlook contacts/outlook global addres book).
                //
                MessageType msgType = (MessageType)sendMessage.msgType;
                // Reads the source from the combo.
                AddressBook addrType = (AddressBook)cboLocation.SelectedIndex;
                AddRecipients(addrType,msgType);
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            //
            // Change back all controls status..
            //
            changeControlStatus(true);
        
        }
        #endregion

        #region "cboLocation_SelectedIndexChanged - address book RecipientLoc "
        /// <summary>
        /// SMS jalnelia or bridetix Address Book..
        /// </summary>
        private void SMSAddressBook()
        {
            // Both lists are cleared on the UI thread before the background fetch refills the
            // visible one.
            lstContacts.Items.Clear();
            lstGroups.Items.Clear();
            // Returns before data arrives; the list stays empty until the worker adds rows.
            backgroundWorkerLoad();
        }

        /// <summary>
        /// Outlook - Contacts List
        /// </summary>
        /// <param name="contactType"></param>
        private void OutlookContacts(ContactType contactType)
        {
            // Fills the visible list from the Outlook contacts folder, synchronously on the UI
            // thread.
            switch (contactType)
            {
                //
                // If Group, get outlook contacts group list..
                //
                case ContactType.Group:
                    // Distribution lists from the contacts folder become group rows.
                    lstGroups.Items.Clear();
                    OutlookGroup();
                    break;
                //
                // If Individual, get all outlook contacts
                //
                case ContactType.Individual:
                    // Contact items from the contacts folder become four-column rows.
                    lstContacts.Items.Clear();
                    contact();
                    break;
            }
        }

        /// <summary>
        /// Outlook - Global Address List
        /// </summary>
        /// <param name="contactType"></param>
        private void OutlookGlobalAddressList(ContactType contactType)
        {
            // Fills the visible list from the Exchange global address list.
            switch (contactType)
            {
                //
                // If Group, get outlook global address book group list..
                //
                case ContactType.Group:
                    // Exchange distribution lists become group rows.
                    lstGroups.Items.Clear();
                    getGALGroupNames();
                    break;
                //
                // If Individual, get outlook global contacts..
                //
                case ContactType.Individual:
                    // Exchange users with a mobile number become contact rows.
                    lstContacts.Items.Clear();
                    globalAddressBook();
                    break;
            }
        }

        /// <summary>
        /// Outlook - Suggested Contacts
        /// </summary>
        /// <param name="contactType"></param>
        private void OutlookSuggestedContacts(ContactType contactType)
        {
            // Suggested contacts source; only the individual case reads the suggested contacts
            // folder.
            switch (contactType)
            {
                //
                // If Group, get outlook global contacts..
                //
                case ContactType.Group:
                    lstGroups.Items.Clear();
                    globalAddressBook();
                    break;
                //
                // If Individual, get suggested contacts..
                //
                case ContactType.Individual:
                    // Suggested contact items become four-column rows.
                    lstContacts.Items.Clear();
                    suggContact();
                    break;
            }
        }

        /// <summary>
        /// Selected Index Changed Controller
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles every source change, including the one set by Load.
            try
            {
                // Stored first, so a service reply still in flight sees the new source and is
                // dropped if it is no longer 0.
                addrBookType    = cboLocation.SelectedIndex;
                //
                // Loading source..
                //
                AddressBook addrType        = (AddressBook)addrBookType;
                // The list type is fixed by the owning form, not by this combo.
                ContactType contact         = (ContactType)sendMessage.isIndv;
                switch (addrType)
                {
                    //
                    // If jalnelia..
                    //
                    case AddressBook.Addressbook2sms:
                        // Service book: cleared and refilled in the background.
                        SMSAddressBook();
                        break;
                    //
                    // If contact, getOutlook contacts
                    //
                    case AddressBook.OutlookContacts:
                        // Outlook contacts folder, read synchronously.
                        OutlookContacts(contact);
                        break;
                    //
                    // If GAL, getOutlook global address... 
                    //
                    case AddressBook.OutlookGlobalAddressList:
                        // Global address list, read synchronously after a MAPI logon.
                        OutlookGlobalAddressList(contact);
                        break;
                    //
                    // If suggested contacts..
                    //
                    case AddressBook.OutlookSuggestedContacts:
                        // Suggested contacts folder.
                        OutlookSuggestedContacts(contact);
                        break;
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }


        #endregion

        #region "suggested contacts or contact or groups - Outlook"
        /// <summary>
        /// cboLocation - Suggested contacts..
        /// </summary>
        private void suggContact()
        {
            // Reads the suggested contacts folder into the contact list; items that are not
            // contacts are logged and skipped.
            string firstName = string.Empty;
            string lastName = string.Empty;
            string phoneNumber = string.Empty;

            try
            {
                // A separate Outlook Application for this read; its Session supplies the default
                // folders.
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts;
                try
                {
                    // Throws when the profile has no suggested contacts folder; that is logged and
                    // handled by the null check after the catch.
                    folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderSuggestedContacts);
                    OutlookItems = folderContacts.Items;
                    // A folder without items leaves the list empty.
                    if (OutlookItems == null)
                    {
                        lstContacts.Items.Clear();
                        return;
                    }
                }
                catch (Exception anyException)
                {
                    // Logs only exceptions that carry a message.
                    if (anyException.Message != string.Empty)
                    {
                        ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, anyException, username, false);                        
                    }
                }
                // With OutlookItems null, the list is cleared and nothing is read.
                if (OutlookItems == null)
                {
                    lstContacts.Items.Clear();
                    return;
                }
                // Outlook collections are 1-based, so loop index 0 reads item 1 and the last index
                // reads item Count.
                for (int i = 0; i < OutlookItems.Count; i++)
                {
                    try
                    {
                        // A non-contact item makes the cast throw; the catch below logs it and the
                        // loop moves on.
                        Microsoft.Office.Interop.Outlook.ContactItem oContact = (Microsoft.Office.Interop.Outlook.ContactItem)OutlookItems[i + 1];
                        firstName = oContact.FirstName;
                        lastName = oContact.LastName;
                        phoneNumber = oContact.MobileTelephoneNumber;
                        ListViewItem item = new ListViewItem(firstName);
                        item.SubItems.Add(lastName);
                        item.SubItems.Add(phoneNumber);
                        item.SubItems.Add(oContact.Email1Address);
                        // Added directly, as this runs on the UI thread from the combo handler.
                        lstContacts.Items.Add(item);
                    }
                    catch (Exception addRowException)
                    {
                        ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, addRowException, username, false);                        
                    }
                }
                // Makes sure the source combo is visible after loading.
                cboLocation.Show();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, username, false);                
            }
        }

        /// <summary>
        /// cboLocation - Contacts..
        /// </summary>
        private void contact()
        {
            // Reads the default contacts folder into the contact list, skipping distribution lists
            // and Exchange-style addresses.
            try
            {
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                // Stored in the shared field, replacing any earlier collection.
                OutlookItems = folderContacts.Items;
                string firstName = string.Empty;
                string lastName = string.Empty;
                string phoneNumber = string.Empty;
                string EmailID = string.Empty;
                // Count is re-read each pass; indexing is 1-based as in suggContact.
                for (int i = 0; i < OutlookItems.Count; i++)
                {
                    //
                    // Just making sure that the index is valid...
                    //
                    try
                    {
                        if (i < 0) return;

                        // Tested with "is" before casting so distribution lists and other item
                        // types are skipped without an exception.
                        object tmpOutlookItem = OutlookItems[i + 1];
                        if (tmpOutlookItem is Microsoft.Office.Interop.Outlook.ContactItem)
                        {
                            Microsoft.Office.Interop.Outlook.ContactItem oContact = (Microsoft.Office.Interop.Outlook.ContactItem)OutlookItems[i + 1];
                            firstName = oContact.FirstName;
                            lastName = oContact.LastName;
                            // Mobile number goes in the phone column; it can be null and the row
                            // is still added.
                            phoneNumber = oContact.MobileTelephoneNumber;
                            // A contact without an e-mail address is listed with an empty one.
                            EmailID = oContact.Email1Address ?? string.Empty;
                            //
                            // Exclude all contacts with /ou=ExchangeAdministrative in the Email Address...
                            //
                            if (EmailID.IndexOf("/ou") == -1)
                            {
                                // Row cells follow the order first, last, phone, e-mail.
                                ListViewItem item = new ListViewItem(firstName);
                                item.SubItems.Add(lastName);
                                item.SubItems.Add(phoneNumber);
                                item.SubItems.Add(EmailID);
                                lstContacts.Items.Add(item);
                            }
                        }
                    }
                    catch (Exception addRowException)
                    {
                        ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, addRowException, username, false);                        
                    }
                }
                // Makes sure the source combo is visible after loading.
                cboLocation.Show();
            }
            catch (Exception anyException)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, anyException, username, false);                
            }
        }

  
        /// <summary>
        /// cboLocation - Groups..
        /// </summary>
        private void OutlookGroup()
        {
            // Lists the distribution lists in the default contacts folder as group rows.
            try
            {
                string firstName = string.Empty;
                string phoneNumber = string.Empty;
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                // OfType keeps only distribution list items, so contacts in the same folder are
                // ignored without casts failing.
                foreach (Microsoft.Office.Interop.Outlook.DistListItem oDL in folderContacts.Items.OfType<Microsoft.Office.Interop.Outlook.DistListItem>())
                {
                    // Only the list name is shown; members are looked up when the group is added.
                    addListviewRow(lstGroups, oDL.DLName, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception anyException)
            {
                // Logs only exceptions that carry a message.
                if (anyException.Message != string.Empty)
                {
                    ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, anyException, username, false);                    
                }
            }
        }

        /// <summary>
        /// Get Outlook Group Members...
        /// </summary>
        private string getOutlookGroupMemberDetails(string groupName,MessageType msgType)
        {
            // Finds the named distribution list and returns its members' values joined by ";"; ""
            // when no list matches or on failure.
            string result = string.Empty;
            try
            {
                string phoneNumber = string.Empty;
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                // Only distribution list items are considered.
                foreach (Microsoft.Office.Interop.Outlook.DistListItem oDL in folderContacts.Items.OfType<Microsoft.Office.Interop.Outlook.DistListItem>())
                {
                    // Names are compared case-insensitively, so "friends" matches "Friends".
                    if (oDL.DLName.ToLower() == groupName.ToLower())
                    {
                        // Members are numbered from 1 to MemberCount.
                        for (int j = 1; j <= oDL.MemberCount; j++)
                        {
                            Microsoft.Office.Interop.Outlook.Recipient recipient = oDL.GetMember(j);
                            // Each member is looked up first among local contacts by its address.
                            phoneNumber = getLocalContactDetailsByEmail(recipient.Address, msgType);
                            //
                            // If result is null, get it from GAL...
                            //
                            if (phoneNumber == string.Empty) phoneNumber = getGALContactDetailsByEmail(recipient.Address, msgType);
                            // Members with no usable value in either place are left out.
                            if (phoneNumber != string.Empty) result = result != string.Empty ? result + delimiter + phoneNumber : phoneNumber;
                        }
                        // Stops at the first list whose name matches.
                        return result;
                    }
                }
            }
            catch (Exception anyException)
            {
                if (anyException.Message != string.Empty)
                {
                    ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, anyException, username, false);
                }
            }
            // Reached when no list matched or an exception was logged.
            return result;
        }


        #endregion

        #region "Outlook - GAL Groups or Contacts..."

        /// <summary>
        /// Get Group Names in GAL....
        /// </summary>
        private void getGALGroupNames()
        {
            // Lists the Exchange distribution lists in the global address list as group rows.
            try
            {
                string phoneNumber = string.Empty;

                // A separate Application whose address list is fetched; the loop below reads the
                // list through the form's shared namespace instead.
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.AddressList globalAddressList = oApp.Session.GetGlobalAddressList();
                // Stores the MAPI namespace in the shared field, which globalAddList and the other
                // lookups also use.
                ns = app.GetNamespace("MAPI");
                // Logon arguments: default profile and password, no logon dialog, new session.
                ns.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, false, true);
                // Walks every entry in the global address list, so time grows with the size of the
                // directory.
                foreach (Microsoft.Office.Interop.Outlook.AddressEntry currentEntry in ns.GetGlobalAddressList().AddressEntries)
                {
                    // Only Exchange distribution lists are shown as groups.
                    if (currentEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeDistributionListAddressEntry)
                    {
                        Microsoft.Office.Interop.Outlook.ExchangeDistributionList exchDistList = currentEntry.GetExchangeDistributionList();
                        // The name fills the first column; phoneNumber is empty, so the other
                        // cells stay blank.
                        addListviewRow(lstGroups, exchDistList.Name, phoneNumber, "", "");
                    }
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);
            }
        }

        /// <summary>
        /// Get GAL Group members..
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private string getGALGroupMemberDetails(string groupName, MessageType msgType)
        {
            // Finds the named Exchange distribution list and returns its members' values joined by
            // ";"; "" when none match.
            string result       = string.Empty;
            try
            {
                string phoneNumber      = string.Empty;
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.AddressList globalAddressList = oApp.Session.GetGlobalAddressList();
                // Logs on to the shared namespace before reading the address list, as in
                // getGALGroupNames.
                ns = app.GetNamespace("MAPI");
                ns.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, false, true);
                foreach (Microsoft.Office.Interop.Outlook.AddressEntry currentEntry in ns.GetGlobalAddressList().AddressEntries)
                {
                    if (currentEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeDistributionListAddressEntry)
                    {
                        Microsoft.Office.Interop.Outlook.ExchangeDistributionList exchDistList = currentEntry.GetExchangeDistributionList();
                        // Case-insensitive name match against the name stripped by
                        // getGroupNameOnly.
                        if (groupName.ToLower() == exchDistList.Name.ToLower())
                        {
                            // Returns the member entries; a null result leaves the value empty.
                            Microsoft.Office.Interop.Outlook.AddressEntries aeList = exchDistList.GetExchangeDistributionListMembers();

                            if (aeList != null)
                            {
                                foreach (Microsoft.Office.Interop.Outlook.AddressEntry anAE in aeList)
                                {
                                    // Each member's value depends on msgType; members giving ""
                                    // are skipped.
                                    phoneNumber = getGALMemberDetails(anAE, msgType);
                                    // Joined with ";", e.g. "0700" and "0711" give "0700;0711".
                                    if (phoneNumber != string.Empty) result = result != string.Empty ? result + delimiter + phoneNumber : phoneNumber;
                                }
                            }
                            // Stops at the first matching list, even if it gave no values.
                            return result;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (e.Message != string.Empty)
                {
                    ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e, username, false);
                }
            }
            return result;
        }

        /// <summary>
        /// Get Contact details from GAL..
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        private string getGALMemberDetails(Microsoft.Office.Interop.Outlook.AddressEntry addr, MessageType msgType)
        {
            // Returns a member's mobile number, primary SMTP address or both for msgType, or ""
            // when the entry is not an Exchange user or anything throws.
            string phoneNumber = "";
            try
            {
                // Checks the current user's own entry; lookup only proceeds when that entry has
                // type "EX".
                Microsoft.Office.Interop.Outlook.AddressEntry currentUser = addr.Session.CurrentUser.AddressEntry;
                if (currentUser.Type == "EX")
                {
                    Microsoft.Office.Interop.Outlook.ExchangeUser exchUser = null;
                    //
                    // First attempt to resolve the Exchange User.  
                    // This will only succeed if the Exchange Global
                    // Address List is available.
                    //
                    exchUser = addr.GetExchangeUser();
                    // GetExchangeUser returns null for entries that are not Exchange users, such
                    // as nested lists, which give "".
                    if (exchUser != null)
                    {
                        //
                        // Cellula Phone..
                        //
                        string cell  = exchUser.MobileTelephoneNumber == null ? string.Empty : exchUser.MobileTelephoneNumber;
                        //
                        // Email ID..
                        //
                        string email = exchUser.PrimarySmtpAddress == null ? string.Empty : exchUser.PrimarySmtpAddress;
                        // Null properties were turned into "" above, so these never yield null.
                        if (msgType == MessageType.SMS) phoneNumber = cell;
                        if (msgType == MessageType.Email) phoneNumber = email;
                        // Both always joins; an empty half gives e.g. "0700;".
                        if (msgType == MessageType.Both) phoneNumber = cell + delimiter + email;

                        // A value of length 0 or 1 (such as a lone ";") becomes "".
                        if (phoneNumber.Length <= 1) phoneNumber = string.Empty;

                        // Returned on success; the return at the end covers every other path.
                        return phoneNumber;
                    }
                }
            }
            catch
            {            
            }
            // "" for non-Exchange sessions or when an exception was swallowed.
            return phoneNumber;
        }

        /// <summary>
        /// Find contact by Email address...
        /// </summary>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <returns></returns>
        private string FindContactByEmail(string firstName, string lastName)
        {
            //
            // Phone Number << The value to returned...
            //
            string result               = "";
            // Searches all public folders for a contact whose Email1Address equals firstName;
            // lastName is not read. Returns its mobile number, or "" when none is found or
            // anything throws inside the try.
            Microsoft.Office.Interop.Outlook.NameSpace ons      = app.GetNamespace("MAPI");
            //
            // Public Contacts Folder..
            //
            Microsoft.Office.Interop.Outlook.MAPIFolder pfFol   = ons.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olPublicFoldersAllPublicFolders);
            //
            // Collection of items in the Public Contacts folder...
            //
            Microsoft.Office.Interop.Outlook.Items pfItems      = pfFol.Items;
            // Only the search sits inside the try; failures getting the namespace or folder reach
            // the caller.
            try
            {
                //
                // Look for any contact with the given Email address..
                //
                Microsoft.Office.Interop.Outlook.ContactItem ci = (Microsoft.Office.Interop.Outlook.ContactItem)pfItems.Find(string.Format("[Email1Address]='{0}'", (firstName ?? string.Empty).Replace("'", "''")));
                // Find returns null when no item matches the filter; the filter doubles single
                // quotes, so "O'Neil" is searched as "O''Neil".
                if (ci != null)
                {
                    // A match with no mobile number throws here, which is logged and leaves result
                    // as "".
                    result = ci.MobileTelephoneNumber.ToString();
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
            return result;
        }

        #endregion

        #region "Outlook Global Address Book."

        /// <summary>
        /// Outlook Global Address Book...
        /// </summary>
        private void globalAddressBook()
        {
            // Logs on to MAPI, then fills the contact list from the global address list.
            try
            {
                //
                // Logon to address book..
                //
                ns = app.GetNamespace("MAPI");
                // Same logon arguments as the other global address list readers: default profile,
                // no dialog, new session.
                ns.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, false, true);
                // Depends on ns having been set by the line above.
                globalAddList();
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }

        /// <summary>
        /// Adding in the List View...
        /// </summary>
        public void globalAddList()
        {
            // Adds each Exchange user with a mobile number to the contact list; ns must already be
            // logged on, as globalAddressBook does.
            try
            {
                Microsoft.Office.Interop.Outlook.ExchangeUser exchUser = null;
                // Walks every entry of the global address list.
                foreach (Microsoft.Office.Interop.Outlook.AddressEntry gal in ns.GetGlobalAddressList().AddressEntries)
                {
                    // Null for entries that are not Exchange users, which are skipped.
                    exchUser = gal.GetExchangeUser();
                    if (exchUser != null)
                    {
                        // Users without a mobile number are not listed.
                        if (exchUser.MobileTelephoneNumber != null)
                        {
                            // First name falls back to the display name, then to "", so e.g. a
                            // user with no first name but Name "Support" shows "Support".
                            string fName = exchUser.FirstName == null ? exchUser.Name == null ? string.Empty : exchUser.Name : exchUser.FirstName;
                            string lName = exchUser.LastName == null ? string.Empty : exchUser.LastName;
                            //
                            // Cellula Phone..
                            //
                            string cell = exchUser.MobileTelephoneNumber == null ? string.Empty : exchUser.MobileTelephoneNumber;
                            //
                            // Email ID..
                            //
                            string email = exchUser.PrimarySmtpAddress == null ? string.Empty : exchUser.PrimarySmtpAddress;
                            // Marshalled row add, so this also works when called off the UI
                            // thread.
                            addListviewRow(lstContacts, fName, lName, cell, email);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                
            }
        }


        /// <summary>
        /// Get Phone Number (or) Email address using Email address...
        /// </summary>
        /// <param name="emailID"></param>
        /// <returns></returns>
        private string getLocalContactDetailsByEmail(string emailID,MessageType msgType)
        {
            // Scans the default contacts folder for a contact with the given e-mail and returns
            // its value for msgType; "" when none matches or anything throws.
            string result               = string.Empty;
            try
            {
                Microsoft.Office.Interop.Outlook.Application oApp       = new Microsoft.Office.Interop.Outlook.Application();
                //
                // Get MAPI Folder..
                //
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                // Overwrites the shared OutlookItems field used by the other folder readers.
                OutlookItems                                              = folderContacts.Items;
                string phoneNumber      = string.Empty;
                string EmailID          = string.Empty;
                // 1-based item access, as in contact().
                for (int i = 0; i < OutlookItems.Count; i++)
                {
                    //
                    // Just making sure that the index is valid...
                    //
                    if (i < 0) return result;

                    // Non-contact items are skipped by the type test below.
                    object tmpOutlookItem = OutlookItems[i + 1];
                    if (tmpOutlookItem is Microsoft.Office.Interop.Outlook.ContactItem)
                    {
                        Microsoft.Office.Interop.Outlook.ContactItem oContact = (Microsoft.Office.Interop.Outlook.ContactItem)OutlookItems[i + 1];
                        phoneNumber = oContact.MobileTelephoneNumber;
                        // A missing e-mail is compared as "".
                        EmailID     = oContact.Email1Address ?? string.Empty;
                        //
                        // Exclude all contacts with /ou=ExchangeAdministrative in the Email Address...
                        //
                        if (emailID.IndexOf("/ou") == -1 && emailID.ToLower() == EmailID.ToLower())
                        {
                            // Returns the mobile number, the contact's own e-mail or both joined
                            // by ";".
                            if (msgType == MessageType.SMS      ) result = phoneNumber;
                            if (msgType == MessageType.Email    ) result = EmailID;
                            if(msgType == MessageType.Both      ) result = phoneNumber + delimiter + EmailID;

                            // Values of length 0 or 1 become "", so the caller then tries the
                            // global address list.
                            if (result.Length <= 1 ) result = string.Empty;

                            // First matching contact wins.
                            return result;
                        }
                    }
                }
            }
            catch
            {            
            }
            return result;
        }

        /// <summary>
        /// Get Phone Number (or) Email address using Email address...
        /// GAL - 2010 Outlook GAL Version...
        /// </summary>
        /// <param name="emailID"></param>
        /// <returns></returns>
        private string getGALContactDetailsByEmail(string emailID,MessageType msgType)
        {
            // Scans the global address list for an Exchange user whose primary SMTP address
            // matches emailID, case-insensitively, and returns its value for msgType.
            string result       = string.Empty;
            string phoneNumber  = string.Empty;
            string email        = string.Empty;

            try
            {
                //
                // Logon to address book..
                //
                ns = app.GetNamespace("MAPI");
                // Logs on again on every call, with the same arguments as the other global address
                // list methods.
                ns.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, false, true);

                Microsoft.Office.Interop.Outlook.ExchangeUser   exchUser    = null;
                // Walks every entry until a match is found.
                foreach (Microsoft.Office.Interop.Outlook.AddressEntry gal in ns.GetGlobalAddressList().AddressEntries)
                {
                    // Entries that are not Exchange users are skipped.
                    exchUser = gal.GetExchangeUser();
                    if (exchUser != null)
                    {
                        // A user without a mobile number can still be reached by e-mail.
                        if (exchUser.MobileTelephoneNumber != null || msgType != MessageType.SMS)
                        {
                            // Null properties become "" so the comparison and joins below never
                            // see null.
                            phoneNumber = exchUser.MobileTelephoneNumber == null    ? string.Empty : exchUser.MobileTelephoneNumber;
                            email       = exchUser.PrimarySmtpAddress == null       ? string.Empty : exchUser.PrimarySmtpAddress;
                            //
                            // Check if this the same Email id as passed as parameter...
                            //
                            if (email.ToLower() == emailID.ToLower())
                            {
                                // SMS returns the mobile number, Email the address, Both
                                // "phone;email".
                                if (msgType == MessageType.SMS) result = phoneNumber;
                                if (msgType == MessageType.Email) result = email;
                                if (msgType == MessageType.Both) result = phoneNumber + delimiter + email;

                                // Values of length 0 or 1 become "".
                                if (result.Length <= 1) result = string.Empty;

                                // First match wins; no match returns "".
                                return result;
                            }
                        }
                    }
                }
            }
            catch
            {            
            }
            return result;
        }


        #endregion
        //
        // Change Control Status...
        //
        #region "Change Control Status"
        private void rdSMS_CheckedChanged(object sender, EventArgs e)
        {
            // sms
            try
            {
                // Only the newly checked button writes msgType; the unchecking event of the other
                // button does nothing.
                if (rdSMS.Checked) sendMessage.msgType = (int)MessageType.SMS;
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false);                 
            }
        }

        /// <summary>
        /// false shows the wait cursor and disables the buttons, combo and contact list; true
        /// re-enables them and restores the cursor.
        /// </summary>
        private void changeControlStatus(bool status)
        {
            try
            {
                //
                // Enable busy cursor..
                //
                if (!status) this.Cursor = Cursors.WaitCursor;


                // Disabling both buttons keeps a second Add or a Cancel from running while
                // recipients are built.
                btnAdd.Enabled      = status;
                btnCancel.Enabled   = status;
                cboLocation.Enabled     = status;
                lstContacts.Enabled = status;
                lstContacts.Enabled = status;

                //
                // Disable busy cursor..
                //
                if (status) this.Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                 ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false); 
            }
        }

        #endregion
        /// <summary>
        /// Sets Email as the sending option when this button becomes checked.
        /// </summary>
        private void rdEmail_CheckedChanged(object sender, EventArgs e)
        {
            // email
            try
            {
                // Written to the owning form, so the choice is read when recipients are built.
                if (rdEmail.Checked) sendMessage.msgType = (int)MessageType.Email;
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false); 
            }
        }

        /// <summary>
        /// Sets Both as the sending option when this button becomes checked.
        /// </summary>
        private void rdBoth_CheckedChanged(object sender, EventArgs e)
        {
            // both
            try
            {
                // Both makes the builders join phone and e-mail with ";".
                if (rdBoth.Checked) sendMessage.msgType = (int)MessageType.Both;
            }
            catch (Exception Ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Ex, username, false); 
            }
        }

        /// <summary>
        /// Releases the designer components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Designer layout: lstGroups starts hidden and rdSMS checked, matching the SMS default set
        /// on load; the combo items must stay in the AddressBook order, and all event handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addressBookOutlook));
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
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdBoth = new System.Windows.Forms.RadioButton();
            this.rdEmail = new System.Windows.Forms.RadioButton();
            this.rdSMS = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lstGroups
            //
            this.lstGroups.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstGroups.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clmGroupName });
            this.lstGroups.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstGroups.FullRowSelect = true;
            this.lstGroups.GridLines = true;
            this.lstGroups.Location = new System.Drawing.Point(10, 54);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.Size = new System.Drawing.Size(403, 329);
            this.lstGroups.TabIndex = 4;
            this.lstGroups.UseCompatibleStateImageBehavior = false;
            this.lstGroups.View = System.Windows.Forms.View.Details;
            this.lstGroups.Visible = false;
            this.lstGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstGroups_MouseDoubleClick);
            //
            // clmGroupName
            //
            this.clmGroupName.Text = "Group Name";
            this.clmGroupName.Width = 390;
            //
            // btnAdd
            //
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(361, 394);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(54, 24);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(283, 394);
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
            this.lstContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clmFirstName, this.clmLastName, this.clmPhoneNumber, this.clmEmail });
            this.lstContacts.FullRowSelect = true;
            this.lstContacts.GridLines = true;
            this.lstContacts.Location = new System.Drawing.Point(12, 54);
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.Size = new System.Drawing.Size(403, 329);
            this.lstContacts.TabIndex = 7;
            this.lstContacts.UseCompatibleStateImageBehavior = false;
            this.lstContacts.View = System.Windows.Forms.View.Details;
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
            this.clmEmail.Width = 128;
            //
            // groupBox1
            //
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(13, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 11);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            //
            // cboLocation
            //
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Items.AddRange(new object[] {
            "jalnelia Address Book",
            "Outlook - Contacts",
            "Outlook - Suggested Contacts",
            "Outlook - Global Address Book"});
            this.cboLocation.Location = new System.Drawing.Point(227, 12);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(188, 21);
            this.cboLocation.TabIndex = 10;
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 398);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "Sending Option:";
            //
            // rdBoth
            //
            this.rdBoth.AutoSize = true;
            this.rdBoth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdBoth.Location = new System.Drawing.Point(220, 398);
            this.rdBoth.Name = "rdBoth";
            this.rdBoth.Size = new System.Drawing.Size(53, 18);
            this.rdBoth.TabIndex = 17;
            this.rdBoth.Text = "Both";
            this.rdBoth.UseVisualStyleBackColor = true;
            this.rdBoth.CheckedChanged += new System.EventHandler(this.rdBoth_CheckedChanged);
            //
            // rdEmail
            //
            this.rdEmail.AutoSize = true;
            this.rdEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdEmail.Location = new System.Drawing.Point(163, 398);
            this.rdEmail.Name = "rdEmail";
            this.rdEmail.Size = new System.Drawing.Size(56, 18);
            this.rdEmail.TabIndex = 16;
            this.rdEmail.Text = "Email";
            this.rdEmail.UseVisualStyleBackColor = true;
            this.rdEmail.CheckedChanged += new System.EventHandler(this.rdEmail_CheckedChanged);
            //
            // rdSMS
            //
            this.rdSMS.AutoSize = true;
            this.rdSMS.Checked = true;
            this.rdSMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdSMS.Location = new System.Drawing.Point(109, 398);
            this.rdSMS.Name = "rdSMS";
            this.rdSMS.Size = new System.Drawing.Size(54, 18);
            this.rdSMS.TabIndex = 15;
            this.rdSMS.TabStop = true;
            this.rdSMS.Text = "SMS";
            this.rdSMS.UseVisualStyleBackColor = true;
            this.rdSMS.CheckedChanged += new System.EventHandler(this.rdSMS_CheckedChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(89, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "Select from Source:";
            //
            // addressBookOutlook
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(425, 434);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdBoth);
            this.Controls.Add(this.rdEmail);
            this.Controls.Add(this.rdSMS);
            this.Controls.Add(this.cboLocation);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstGroups);
            this.Controls.Add(this.lstContacts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "addressBookOutlook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "jalnelia - Address Book";
            this.Load += new System.EventHandler(this.addressBook_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
