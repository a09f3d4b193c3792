/*
 * A Windows Forms dialog for picking message recipients, either from the web-service address book
 * or from external databases listed in a config file. On load it shows the contact list or the
 * group list depending on sendMessage.isIndv, and fills the location combo from loadDBs. Choosing
 * a location clears both lists and starts a BackgroundWorker, which fills the visible list through
 * addRow; addRow marshals each row onto the UI thread. Selecting items and pressing To, or
 * double-clicking, builds recipient text in txtTo through addNameText, and Add appends that text
 * to sendMessage.txtDest and closes the form. The static ConnetionString and groupquery are
 * written when an external location loads and read later when its groups are selected, so that
 * load has to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using ADODB;
using CommonFiles.ukContact;
using CommonFiles.ukGroup;

namespace CommonFiles
{
   /// <summary>
	/// Summary description for addressBook.
	/// </summary>
	public class addressBookdbe : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owning form: isIndv picks contacts (1) or groups (other values), txtDest receives the
        /// final text, and DtGroupDBContacts and GroupContactList collect group selections.
        /// </summary>
        public SendMessagedbe sendMessage;
        /// <summary>
        /// Passed by ref to the service List and ListContact calls, so the service may replace the
        /// array; this form reads only the returned XML.
        /// </summary>
        string[][] contactList = new string[100][];
        string[][] groupList = new string[100][];
        //delegate used to allow for thread
        private delegate void EventListViewDelegate(string clmFirstName, string clmLastName,
            string clmPhoneNumber, string clmEmail);
        //text to hold the result
        private string resultText = "";                     //text to hold text about the method called
        /// <summary>
        /// Passed by ref with resultText to every service call, so both hold whatever the last call
        /// set.
        /// </summary>
        private string code = "";                           //text to hold method code
        private string username;				        //username for authentication
        private string password;                            //password for authentication
        /// <summary>
        /// Shared by both worker paths and GetMembersFromGroup, so it keeps the reply of whichever
        /// service call ran last.
        /// </summary>
        private string xml = "";                            //text to hold the return XML data
        /// <summary>
        /// Each entry is a string[5] built by loadDBs: name, decrypted connection string, query,
        /// group query, and "Group" or empty. dBLoad filters on index 4, and getAppDetails matches
        /// on index 0.
        /// </summary>
        private System.Collections.ArrayList DBs = new System.Collections.ArrayList();
        public main m = new main();
        /// <summary>
        /// Separator between recipients, both in txtTo and when txtTo is appended to
        /// sendMessage.txtDest.
        /// </summary>
        private static string delimiter = ";";
        /// <summary>
        /// Static, so it is shared by every instance of the form. connectExternalApp sets it on
        /// each external load, and addNameText builds its member query from it.
        /// </summary>
        public static string groupquery;
        /// <summary>
        /// Static like groupquery. addNameText reconnects with the value saved by the last external
        /// load rather than looking up the current combo text.
        /// </summary>
        public static string ConnetionString;
        /// <summary>
        /// Location name handed to the external-database worker. getLocationDetails sets it before
        /// starting the worker, which reads it on the pool thread.
        /// </summary>
        string contactType = string.Empty;

        private System.Windows.Forms.ListView lstGroups;
        private System.Windows.Forms.ColumnHeader clmGroupName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListView lstContacts;
        private System.Windows.Forms.ColumnHeader clmFirstName;
        private System.Windows.Forms.ColumnHeader clmLastName;
        private System.Windows.Forms.ColumnHeader clmPhoneNumber;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.TextBox txtTypeName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTo;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView lstConfig;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ColumnHeader clmEmail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbtnBoth;
        private System.Windows.Forms.RadioButton rbtnEmail;
        private System.Windows.Forms.RadioButton rbtnSMS;

        /// <summary>
        /// Keeps the owning form and the credentials that every web-service call in this form
        /// sends. A failure in InitializeComponent is logged, not rethrown, so the form can come
        /// back with some controls unset.
        /// </summary>
        public addressBookdbe(SendMessagedbe F, string userName, string passWord)
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				InitializeComponent();
				this.sendMessage=F;
                username = userName;
                password = passWord;
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

			}
		}
        /// <summary>
        /// Load available application names and addressbooks method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dBLoad(Object sender, System.EventArgs e)
		{
			try
			{
				// loadDBs returns null on any read failure. The foreach below then throws, the
				// exception is logged, and the combo keeps only its designer entry.
				DBs = loadDBs();
				// Contact mode lists only databases without a group query (index 4 empty); group
				// mode lists only those marked "Group". An entry with a non-empty groupquery
				// therefore shows up in group mode alone.
				if (this.sendMessage.isIndv == 1)
				{
                    foreach (string[] s in DBs)
                    {
                        if (s[4] == string.Empty)
                            cboLocation.Items.Add(s[0]);
                    }
                }
				else if (this.sendMessage.isIndv != 1)
				{
                    foreach (string[] s in DBs)
                    {
                        if (s[4] != string.Empty)
                            cboLocation.Items.Add(s[0]);
                    }
                }
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
		}

        /// <summary>
        /// Loading address book form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void addressBook_Load(Object sender, System.EventArgs e)
		{
			try
			{
                cboLocation.SelectedText = "jalnelia Address Book";
                // Index 0 is the built-in address book item added by the designer. Changing the
                // index from -1 raises SelectedIndexChanged, which starts the service load before
                // dBLoad adds the database entries.
                cboLocation.SelectedIndex = 0;
                lblStatus.BackColor=Color.FromArgb(204,255,255);
				lblStatus.Visible=false;
                clearListview(lstContacts);
				
  				// Both list views sit at the same position and size, so only the one matching the
  				// mode is shown.
  				if(sendMessage.isIndv == 1)
				{
					lstContacts.Visible=true;
                    lstGroups.Visible=false;
                }
				else
				{
					lstGroups.Visible=true;
                    lstContacts.Visible=false;
                }
                // Runs after the selection above, so the database entries are appended behind
                // index 0 and the built-in item stays first.
                dBLoad(sender, e); 
			}
			catch (Exception ex)
			{
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
        /// <summary>
        /// get app config details
        /// </summary>
        /// <param name="_type"></param>
        protected void connectExternalApp(string _type)
        {
            try
            {
                // An empty type falls back to the combo's selected text.
                if (_type == string.Empty)
                    _type = cboLocation.SelectedText.ToString();
                string constring, sql, groupsql;
                // Unknown names yield three empty strings, so ExecuteQuery then fails on
                // connecting and shows the error.
                getAppDetails(_type, out constring, out sql, out groupsql);
                // Kept in statics so a later selection of groups can query the same database
                // without another lookup.
                groupquery = groupsql;
                ConnetionString = constring;
                // Runs on the BackgroundWorker thread; rows reach the UI through addRow's Invoke.
                ExecuteQuery(ConnetionString, sql, groupsql);
            }
            catch(Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
		}

        /// <summary>
        /// get external app data by executing query.
        /// </summary>
        /// <param name="connectionstring"></param>
        /// <param name="sqlQuery"></param>
        /// <param name="groupsql"></param>

        protected void ExecuteQuery(string connectionstring, string sqlQuery, string groupsql)
		{
			try
			{
                ADODB.Command cmd = new ADODB.Command();
                cmd.let_ActiveConnection(connectionstring);
                // With a group query, sqlQuery is treated as a composite format string whose {0}
                // receives groupsql. Any other braces in it make String.Format throw, and the
                // catch below reports that.
                if (groupsql == string.Empty)
                {
                    cmd.CommandText = sqlQuery;
                }
                else
                {
                    cmd.CommandText = String.Format(sqlQuery, groupsql);
                }
                // Only providers exposing a "Page size" property are changed, to 1000; other
                // connections run with their defaults.
                foreach (ADODB.Property p in cmd.Properties)
                {
                    if (p.Name == "Page size")
                        p.Value = 1000;
                }
                // The same variable fills both the out and the ref parameter of Execute, and its
                // value is not read afterwards.
                object recordsAffected = System.Type.Missing;
                ADODB.Recordset reader = cmd.Execute(out recordsAffected, ref recordsAffected, 0);
                // Contact queries must return at least four columns in the order first name, last
                // name, phone, email. Group queries need only the group name in column 0.
                while (!reader.EOF)
                {
                    if (groupsql == string.Empty)
                    {
                        // ToString on a database null gives an empty string, so empty columns
                        // become empty cells rather than failures.
                        addRow(reader.Fields[0].Value.ToString().Trim(), reader.Fields[1].Value.ToString().Trim(),
                            reader.Fields[2].Value.ToString().Trim(), reader.Fields[3].Value.ToString().Trim());
                    }
                    else
                    {
                        // Group rows carry only the name; the three other cells are passed as
                        // null.
                        addRow(reader.Fields[0].Value.ToString().Trim(), null, null, null);
                    }
                    reader.MoveNext();
                }
                reader.Close();
            }
			catch (Exception ex)
			{
                // The error is shown to the user as well as logged, unlike most handlers in this
                // form.
                MessageBox.Show(ex.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
  			}
		}

        /// <summary>
        /// Fetching external database details.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="constring"></param>
        /// <param name="sql"></param>
        /// <param name="groupsql"></param>
        protected void getAppDetails(string name, out string constring, out string sql, out string groupsql)
        {
            string _constring = string.Empty;
            string _sql = string.Empty;
            string _groupsql = string.Empty;
            try
            {
                // The first entry whose name matches exactly wins, so duplicate names in the
                // config resolve to the earliest one.
                foreach (var db in DBs)
                {
                    string[] s = (string[])db;
                    if (s[0].Equals(name))
                    {
                        _constring = s[1].ToString();
                        _sql = s[2].ToString();
                        _groupsql = s[3].ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            // Assigned after the try so the out parameters are set even when the loop throws, for
            // example when DBs is null.
            constring = _constring;
            sql = _sql;
            groupsql = _groupsql;
        }

        private void bgWorkerAppln_DoWork_Address(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only lstConfig is cleared here; getLocationDetails cleared the visible lists
                // before starting this worker.
                clearListview(lstConfig);
                connectExternalApp(contactType);
            }

            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
           
        }

        private void bgWorkerAppln_RunWorkerCompleted_Address(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the location combo that backgroudWorker disabled. DoWork catches and logs
            // its own exceptions, so e.Error carries only what escapes that catch.
            enableControls(true);
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bgWorker_DoWork_Address(object sender, DoWorkEventArgs e)
        {
            try
            {
                // 1 loads contacts, 0 loads groups, and any other value shows the prompt in the
                // default branch without loading.
                switch (sendMessage.isIndv)
                {
                    //individual address book
                    case 1:
                        Contact pcontact = new Contact();

                        try
                        {
                            // The call goes through the system default proxy, using that proxy's
                            // credentials.
                            pcontact.Proxy = System.Net.WebRequest.DefaultWebProxy;
                            pcontact.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                            // The reply must be XML with Record elements holding FirstName,
                            // LastName, PhoneNumber and EmailAddress. If a child is missing, its
                            // indexer gives null, the outer catch logs the failure, and the
                            // remaining records are skipped.
                            xml = pcontact.List(username, password, ref contactList, ref resultText, ref code);
                        }
                        catch
                        {
                            // After a failed call, xml still holds its earlier value, which must
                            // not be listed again.
                            MessageBox.Show("Error contacting server.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            // The update goes through Invoke because this code runs on the worker
                            // thread and the combo belongs to the UI thread.
                            this.Invoke((MethodInvoker)delegate { cboLocation.Enabled = true; });
                            return;
                        }
                        //open xml document
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.LoadXml(xml);
                        XmlElement root = xDoc.DocumentElement;
                        // "//Record" finds Record elements at any depth of the reply.
                        XmlNodeList nodes = root.SelectNodes("//Record");

                        foreach (XmlNode detailsnode in nodes)
                        {
                            string firstName = detailsnode["FirstName"].InnerText;
                            string lastName = detailsnode["LastName"].InnerText;
                            string phoneNumber = detailsnode["PhoneNumber"].InnerText;
                            string email = detailsnode["EmailAddress"].InnerText;
                            addRow(firstName, lastName, phoneNumber, email);
                        }
                        break;

                    //group address book
                    case 0:
                        // Group mode reads names from the same service with the group proxy.
                        Group pGroup = new Group();

                        try
                        {
                            pGroup.Proxy = System.Net.WebRequest.DefaultWebProxy;
                            pGroup.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                            xml = pGroup.List(username, password, ref groupList, ref resultText, ref code);
                        }
                        catch
                        {
                            MessageBox.Show("Error contacting server.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            // Returning still raises RunWorkerCompleted, which re-enables the
                            // location combo.
                            return;
                        }
                        //open xml document
                        XmlDocument groupDoc = new XmlDocument();
                        groupDoc.LoadXml(xml);
                        XmlElement groupRoot = groupDoc.DocumentElement;
                        // Each Group element needs a GroupName child; it becomes a row with only
                        // the first cell set.
                        XmlNodeList groupNodes = groupRoot.SelectNodes("//Group");

                        foreach (XmlNode groupNode in groupNodes)
                        {
                            string groupName = groupNode["GroupName"].InnerText;
                            addRow(groupName, null, null, null);
                        }
                        break;

                    default:
                        MessageBox.Show("You must select the destination type.", "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        break;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            
        }

        /// <summary>
        /// Same completion step as the external path: unlock the combo, and show any error that
        /// escaped DoWork.
        /// </summary>
        private void bgWorker_RunWorkerCompleted_Address(object sender, RunWorkerCompletedEventArgs e)
        {
            enableControls(true);
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "jalnelia - Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///  Adding each row in the form
        /// </summary>
        /// <param name="clmFirstName"></param>
        /// <param name="clmLastName"></param>
        /// <param name="clmPhoneNumber"></param>
        /// <param name="clmEmail"></param>
        public void addRow(string clmFirstName, string clmLastName, string clmPhoneNumber, string clmEmail)
		{
			// Both branches build the same four-cell item and differ only in the target list,
			// which is chosen by isIndv and not by the caller.
			try
			{
  				//if user is committing to address book
				if (this.sendMessage.isIndv == 1)
				{
					
					// Re-enters addRow on the UI thread through Invoke, which blocks the worker
					// until the row has been added. The form is asked, not the list: under Mono a
					// list without a handle yet answers false on every thread.
					if (this.InvokeRequired)
					{
						//must pass args as 'ref' if the method expects ref
						this.Invoke((EventListViewDelegate)this.addRow,
							new object[] {clmFirstName, clmLastName, clmPhoneNumber, clmEmail});
						return;
					}

                    //create a new item, setting the Group
                    ListViewItem aLstItem = new ListViewItem(clmFirstName);

                    //add the rest of the sub items to the group
                    aLstItem.SubItems.Add(clmLastName);
                    aLstItem.SubItems.Add(clmPhoneNumber);
                    aLstItem.SubItems.Add(clmEmail);
                    //then add the row to the list view 
                    this.lstContacts.Items.Add(aLstItem);
					// Setting Details on each add switches the list away from the designer's List
					// view, so the column headers and sub-items are shown.
					this.lstContacts.View=View.Details;

				}
				else
				{
					// Same marshalling as the contact branch: off the UI thread, the call repeats
					// itself through Invoke and the worker waits for it.
					if (this.InvokeRequired)
					{
						this.Invoke((EventListViewDelegate)this.addRow,
							new object[] {clmFirstName, clmLastName, clmPhoneNumber, clmEmail});
						return;
					}

                    //create a new item, setting the Group
                    ListViewItem aLstItem = new ListViewItem(clmFirstName);

                    //add the rest of the sub items to the group
                    aLstItem.SubItems.Add(clmLastName);
                    aLstItem.SubItems.Add(clmPhoneNumber);
                    aLstItem.SubItems.Add(clmEmail);
                    //then add the row to the list view 
                    this.lstGroups.Items.Add(aLstItem);
                    // Group rows also switch the view to Details, which shows the single Group
                    // Name column.
                    this.lstGroups.View=View.Details;
				}
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		
		#region buttonclick

  		/// <summary>
		/// When user clicks on Cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
  				// Closes without touching sendMessage.txtDest, so picks made in txtTo are dropped.
  				Close();
		}

        /// <summary>
		/// When user clicks on add button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            addText();
        }

        /// <summary>
        /// Send source address Names
        /// </summary>
        private void addText()
		{
			try
			{
  				// A delimiter separates the existing destination text from txtTo, unless the text
  				// already ends in one.
  				if (this.sendMessage.txtDest.Text != "" && !this.sendMessage.txtDest.Text.EndsWith(delimiter))
  					this.sendMessage.txtDest.Text += delimiter;
  				// Example: txtDest "A", txtTo "B;C" gives "A;B;C". With txtDest "A;" the result is
  				// the same, and with an empty txtDest it is just "B;C".
  				this.sendMessage.txtDest.Text+=txtTo.Text;
				// Close runs only after the append succeeds; if the append throws, it is logged
				// and the form stays open.
				Close();
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
        }

        /// <summary>
		/// load the database config file.
		/// </summary>
		public static ArrayList loadDBs()
		{
			// Declared outside the try so the catch can close a reader that was opened before the
			// failure.
			XmlTextReader xmlReader = null;
			try
			{
  				ArrayList DBs = new ArrayList();
				//parse config file
				string configFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Config.naz";
                // The config is read from Config.naz in the user's Personal folder; a missing file
                // throws, is logged, and yields null.
                xmlReader = new XmlTextReader(configFile);
                // With no resolver, DTDs and other external references in the config are not
                // fetched.
                xmlReader.XmlResolver = null;
                string[] pairData = new string[4];
                while (xmlReader.Read())
				{
  					if (xmlReader.NodeType==XmlNodeType.Element)
					{
						if (xmlReader.Name=="database")
						{
                            // A fresh array for each database element, so entries already added to
                            // DBs are not overwritten by later ones.
                            pairData = new string[5];
                            // Without a groupquery element the entry is a database of individuals.
                            pairData[3] = pairData[4] = string.Empty;
                            // Reads child nodes until the closing database tag. Elements with
                            // other names are passed over, so unknown settings are ignored.
                            while (!((xmlReader.Name == "database") && (xmlReader.NodeType == XmlNodeType.EndElement)))
							{
  								xmlReader.Read();
								if (xmlReader.NodeType==XmlNodeType.Element) 
								{
									switch (xmlReader.Name)
									{
										case "name":
											// Read moves onto the element's text node, whose Value
											// is the setting.
											xmlReader.Read();
											pairData[0]=xmlReader.Value.ToString();
                                            break;
                                        case "connectionstring":
											xmlReader.Read();
											// The connection string, query and group query are
											// stored encrypted in the config and decrypted with
											// encryption.DecryptString as each is read.
											pairData[1]=encryption.DecryptString(xmlReader.Value.ToString(), "DECRYPTION_KEY_PLACEHOLDER");
                                            break;
                                        case "query":
											xmlReader.Read();
											pairData[2]=encryption.DecryptString(xmlReader.Value.ToString(), "DECRYPTION_KEY_PLACEHOLDER");
                                            break;
										case "groupquery":
											xmlReader.Read();
											pairData[3]=encryption.DecryptString(xmlReader.Value.ToString(), "DECRYPTION_KEY_PLACEHOLDER");
                                            // A non-empty group query marks the entry as "Group",
                                            // the flag dBLoad filters on. An empty one leaves the
                                            // entry as a contact database.
                                            if (pairData[3] != string.Empty)
                                            {
                                                pairData[4] = "Group";
                                            }
                                            else
                                            {
                                                pairData[4] = string.Empty;
                                            }
											break;
									}
								}
                            }
                            // Added even when some elements are absent; a missing name, connection
                            // string or query stays null in its slot.
                            DBs.Add(pairData);
						}
					}
				}
				xmlReader.Close();
				return DBs;
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog("addressBookdbe.cs", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				if (xmlReader != null) xmlReader.Close();
				// Callers get null instead of an empty list, so they have to handle both.
				return null;
			}
        }

        /// <summary>
		/// Location combobox on seleted index change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The combo's text is passed on, so the location is identified by its display name
				// and not by its index.
				getLocationDetails(cboLocation.Text);
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

        /// <summary>
        ///  Method call based on application selection
        /// </summary>
        /// <param name="locationName"></param>
		public virtual void getLocationDetails(string locationName)
		{
			// Virtual, so a derived form can route locations differently. Both lists are cleared
			// whichever mode is active, so no rows from the previous location remain.
			try
			{
				//clear lists
				clearListview(lstContacts);
                clearListview(lstGroups);
				

				// The built-in entry is recognised only by an exact match with the designer's item
				// text.
				if (locationName == "jalnelia Address Book")
				{
					backgroundWorkerLoad();
                    return;
                }
                if (locationName != "jalnelia Address Book")
				{
					// Stored in the field because the DoWork handler takes no argument and reads
					// contactType itself.
					contactType=locationName;
					backgroudWorker();
                    return;
                }
                
            }
            catch (Exception ex)
			{
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
  			}
		}
		private void lstContacts_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNameText();
		}
        #region Listview Thread

        /// <summary>
        ///  threading methods to avoid form getting hanges during data retrieval
        /// </summary>
        public void backgroundWorkerLoad()
        {
            try
            {
                // The location stays disabled until the load completes, so no second worker adds
                // rows to the list that was just cleared.
                enableControls(false);
                // A new worker is made for each load and not kept; the disabled combo is the only
                // guard against overlapping runs.
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork_Address);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted_Address);
                // DoWork runs on a pool thread, and RunWorkerCompleted comes back on the UI thread
                // that started the worker.
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        public void backgroudWorker()
        {
            try
            {
                // Same locking as backgroundWorkerLoad, but the worker runs the external-database
                // query.
                enableControls(false);
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorkerAppln_DoWork_Address);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerAppln_RunWorkerCompleted_Address);
                bgWorker.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
        
		/// <summary>
		/// capture key value into text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtTypeName_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				bool found = false;
				// Return is ignored, so pressing it neither searches nor clears the selection.
				if (e.KeyCode != Keys.Return)					//If the key is not the Return key
				{
					ListView.ListViewItemCollection OurList = lstContacts.Items;	//Items of the list in a collection
					// Get Ready to find what to find
					int p = lstContacts.SelectedItems.Count - 1;
					for (int i=0; i <= OurList.Count - 1; i++)				//This for loop will look through the entries of the collection
					{
						// On the first item the previous highlight and selection are removed, so
						// each keystroke starts a fresh search.
						if(i == 0)
						{
							for(int c=0; c <= lstContacts.SelectedItems.Count - 1; c++)
								lstContacts.SelectedItems[c].BackColor = Color.FromKnownColor(KnownColor.Window);
							lstContacts.SelectedItems.Clear();
						}
					
						ListViewItem test = lstContacts.Items[i];	//The items need to be converted to a listview format

						// Case-insensitive prefix match on the first column only, and an empty box
						// matches nothing. Example: with "Ann", "Andy" and "Bob", typing "an"
						// selects Ann and Andy.
						if(test.Text.ToLower().StartsWith(txtTypeName.Text.ToLower()) == true && txtTypeName.Text != "")
						{
							lstContacts.Items[i].Selected = true;				//the list finally found an listviewitem that mached the person in the text box
							lstContacts.Select();
							// Focus goes back to the text box after lstContacts.Select so typing
							// can continue.
							txtTypeName.Focus();								//keeps the focus in the textbox so the user can continue typeing
							int count=lstContacts.SelectedItems.Count;
							
							p=lstContacts.SelectedItems.Count - 1;
							for(int x=0;x<=p;x++)
								lstContacts.SelectedItems[p].BackColor=Color.LightBlue;

							found=true;
							lstContacts.Refresh();
						}
						else
						{
							// Once a match has been found, later non-matching items leave the
							// existing selection alone.
							if(found == true)
							{
								//Dont clear out the selected item yet. continue to the next loop
							}
							else
							{
								// An emptied box clears every selection and its highlight, then
								// stops the scan.
								if(txtTypeName.Text == "")
								{
									if(p < 0)
									{
										p = 0;
										found = false;
										lstContacts.SelectedItems.Clear();
										return;
									}
									for(int c = 0; c <= lstContacts.SelectedItems.Count - 1; c++)
										lstContacts.SelectedItems[c].BackColor = Color.FromKnownColor(KnownColor.Window);

									lstContacts.SelectedItems.Clear();
									found = false;
									return;
								}
								if(p <= 0)
								{
									p=0;
									found = false;
								}
								else
								{
									
										found=false;
										for(int c=0; c <= lstContacts.SelectedItems.Count - 1; c++)
											lstContacts.SelectedItems[c].BackColor=Color.FromKnownColor(KnownColor.Window);
										
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

        /// <summary>
        /// colour the text in the listview when the user clicks on an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lstContacts_SelectedIndexChanged(object obj, System.EventArgs e)
		{
			try
			{
				// SelectedItems[0] throws when the selection becomes empty; that exception is
				// logged.
				lstContacts.SelectedItems[0].BackColor=Color.Blue;
				for(int i = 0; i < lstContacts.Items.Count; i++)
					if(lstContacts.Items[i].Selected== true)
						txtTypeName.Text = lstContacts.Items[0].SubItems[2].Text;
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
        /// <summary>
        ///  button to send data to 'to' textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTo_Click(object sender, System.EventArgs e)
		{
			addNameText();
		}

		protected void addNameTextGrp()
		{
			try
			{
                
                // A trailing ";" is added before checking, so the first appended name follows a
                // separator. Example: txtTo "A", group "B" gives "A;", then "A; B;", and after
                // trimming "A; B".
                string typeName=txtTo.Text + ";";
                string typeNamePortion=typeName;	
				string Name ="";																								
                ListViewItem aLstItem = new ListViewItem();
				for(int i=0; i<lstGroups.SelectedItems.Count; i++)
				{
					aLstItem = lstGroups.SelectedItems[i];

					// An item with empty text falls back to its second cell.
					if (aLstItem.Text != "")
						Name = aLstItem.Text;
					else
					{
						Name = aLstItem.SubItems[1].Text;
                    }
					if(typeName.IndexOf(Name) > 0)
					{
						//do nothing
					}
					else
					{
						typeName = typeName + " " + Name + ";";
					}
				}
				// Trailing and leading separators are stripped before the text is written back.
				typeName = typeName.TrimEnd(';');
				typeName = typeName.TrimStart(";".ToCharArray());
		  		txtTo.Text = typeName; 
				
				//resize textbox
				resizeTextBox();
			}
			catch(Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
        }
        private void getIndividualList()
        {
            string PhoneNumbers = string.Empty;
            string Destination = string.Empty;
            try
            {
                // Each selected contact yields at most one entry in the form "First
                // Last(destination)".
                int count = lstContacts.SelectedItems.Count;
                for (int i = 0; i < count; i++)
                {
                    string FirstName = lstContacts.SelectedItems[i].Text;
                    string LastName = lstContacts.SelectedItems[i].SubItems[1].Text;
                    string SMS = lstContacts.SelectedItems[i].SubItems[2].Text;
                    string Email = lstContacts.SelectedItems[i].SubItems[3].Text;
                    if (rbtnSMS.Checked)
                        Destination = SMS;
                    if (rbtnEmail.Checked)
                        Destination = Email;
                    // Both joins phone and email with the delimiter when both exist, and otherwise
                    // uses whichever one is present. Example: phone "123" with no email gives
                    // "123".
                    if (rbtnBoth.Checked)
                    {
                        if (SMS != string.Empty && Email != string.Empty)
                        {
                            Destination = SMS + delimiter + Email;
                        }
                        else
                        {
                            Destination = SMS + Email;
                        }
                    }
                    // A destination of one character or less counts as none, and that contact is
                    // skipped.
                    if (Destination.Length <= 1)
                        Destination = string.Empty;
                    if (Destination != string.Empty)
                    {
                        PhoneNumbers = PhoneNumbers != string.Empty ? PhoneNumbers + delimiter + FirstName + " " + LastName + "(" + Destination + ")" : FirstName + " " + LastName + "(" + Destination + ")";
                    }
                    Destination = string.Empty;
                }
                // Nothing is written unless at least one contact produced a destination; new
                // entries go after the existing text with a delimiter.
                if (PhoneNumbers != string.Empty)
                    txtTo.Text = txtTo.Text != "" ? txtTo.Text + delimiter + PhoneNumbers : PhoneNumbers;
            }
            catch (Exception ex)
            {
                // This handler also logs the username with the error.
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, username);
            }
        }
        /// <summary>
        /// append String data to To
        /// </summary>
        protected void addNameText()
		{
            try
			{
                // Contacts mode writes names with addresses into txtTo only, and does not touch
                // the owner's group tables.
                if (this.sendMessage.isIndv == 1)
                {
                    getIndividualList();
                    resizeTextBox();
                }
                else
                {
                    // External group databases get their members by querying; the built-in group
                    // book only records the group names and types.
                    if (cboLocation.Text != "jalnelia Address Book")
                    {
                        try
                        {
                            ADODB.Command cmd = new ADODB.Command();
                            // Uses the connection saved by the last external load, not one looked
                            // up from the combo's current text.
                            cmd.let_ActiveConnection(ConnetionString);
                            ListViewItem aLstItem = new ListViewItem();
                            bool IsMultipleGroupSelect = false;
                            string str = string.Empty;
                            string accounts = string.Empty;
                            // One group gives "groupquery ='A'". Two give "groupquery
                            // in('A','B')", because str is reset to a plain quoted name on the
                            // first pass. Single quotes in names are doubled.
                            for (int i = 0; i < lstGroups.SelectedItems.Count; i++)
                            {
                                aLstItem = lstGroups.SelectedItems[i];
                                str = str + ",'" + aLstItem.Text.Replace("'", "''") + "'";
                                if (IsMultipleGroupSelect)
                                {
                                    // The built text is itself the format string, with groupquery
                                    // as {0}. A group name containing braces makes String.Format
                                    // throw, and the catch below shows that error.
                                    cmd.CommandText = String.Format(groupquery + " in(" + str + ")", groupquery);
                                }
                                else
                                {
                                    str = "'" + aLstItem.Text.Replace("'", "''") + "'";
                                    cmd.CommandText = String.Format(groupquery + " =" + str, groupquery);
                                }
                                IsMultipleGroupSelect = true;
                                
                                // Label such as "Sales(SMS);". With txtTo empty it becomes the
                                // whole text; otherwise it is appended unless txtTo already
                                // contains it.
                                accounts = aLstItem.Text;
                                if (rbtnSMS.Checked)
                                    accounts = accounts + "(SMS)";
                                else if (rbtnEmail.Checked)
                                    accounts = accounts + "(Email)";
                                else
                                    accounts = accounts + "(Both)";
                                // The label always holds a name and a suffix, so this test passes
                                // and the separator is added.
                                if (accounts.Length > 1)
                                    accounts = accounts + ";";
                                if (txtTo.Text.Length > 1)
                                {
                                    if (!(txtTo.Text.Contains(accounts)))
                                        txtTo.Text = txtTo.Text + accounts;
                                }
                                else
                                {
                                    accounts = accounts.TrimStart(";".ToCharArray());
                                    txtTo.Text = txtTo.Text + accounts;
                                }
                                
                            }
                            foreach (ADODB.Property p in cmd.Properties)
                            {
                                if (p.Name == "Page size")
                                    p.Value = 1000;
                            }
                            object recordsAffected = System.Type.Missing;
                            ADODB.Recordset reader = cmd.Execute(out recordsAffected, ref recordsAffected, 0);
                            // Only the query built for the full selection runs. Every row gets
                            // accounts as the loop left it: the last selected group's label, minus
                            // the trailing separator.
                            while (!reader.EOF)
                            {
                                accounts = accounts.TrimEnd(';');
                                DataRow dr = sendMessage.DtGroupDBContacts.NewRow();
                                // Both adds two rows per member: column 2 with DestinationType 2
                                // and column 3 with DestinationType 1. Email uses only column 3,
                                // and any other choice uses only column 2.
                                if (rbtnBoth.Checked)
                                {
                                    dr["GroupName"] = accounts;
                                    dr["DestinationType"] = 2;
                                    dr["Destination"] = reader.Fields[2].Value.ToString().Trim();
                                    sendMessage.DtGroupDBContacts.Rows.Add(dr);
                                    DataRow drem = sendMessage.DtGroupDBContacts.NewRow();
                                    drem["GroupName"] = accounts;
                                    drem["DestinationType"] = 1;
                                    drem["Destination"] = reader.Fields[3].Value.ToString().Trim();
                                    sendMessage.DtGroupDBContacts.Rows.Add(drem);
                                }
                                else if (rbtnEmail.Checked)
                                {
                                    dr["GroupName"] = accounts;
                                    dr["DestinationType"] = 1;
                                    dr["Destination"] = reader.Fields[3].Value.ToString().Trim();
                                    sendMessage.DtGroupDBContacts.Rows.Add(dr);
                                }
                                else
                                {
                                    dr["GroupName"] = accounts;
                                    dr["DestinationType"] = 2;
                                    dr["Destination"] = reader.Fields[2].Value.ToString().Trim();
                                    sendMessage.DtGroupDBContacts.Rows.Add(dr);
                                }

                                reader.MoveNext();
                            }
                            reader.Close();
                        }
                        catch (Exception ex)
                        {
                            // This error is shown to the user but not logged.
                            MessageBox.Show(ex.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                      
                        // Built-in groups are written to txtTo as "Name (SMS);" and similar, and
                        // recorded in GroupContactList with 2 for SMS, 1 for Email and 3 for Both.
                        string typeName = txtTo.Text;
                        string typeNamePortion = string.Empty;
                        ListViewItem aLstItem = new ListViewItem();
                        for (int i = 0; i < lstGroups.SelectedItems.Count; i++)
                        {
                            aLstItem = lstGroups.SelectedItems[i];
                            if (aLstItem.Text != "")
                                typeNamePortion = aLstItem.Text;
                            else
                            {
                                typeNamePortion = aLstItem.SubItems[1].Text;
                            }
                            try
                            {
                                if (rbtnSMS.Checked)
                                {
                                    typeName = typeName + typeNamePortion + " (SMS);";
                                    // typeName is extended before Add runs, so a group whose Add
                                    // throws is still in the text; the empty catch hides that
                                    // failure.
                                    sendMessage.GroupContactList.Add(typeNamePortion + " (SMS)", 2);
                                }
                                else if (rbtnEmail.Checked)
                                {
                                    typeName = typeName + typeNamePortion + " (Email);";
                                    sendMessage.GroupContactList.Add(typeNamePortion + " (Email)", 1);
                                }
                                else
                                {
                                    typeName = typeName + typeNamePortion + " (Both);";
                                    sendMessage.GroupContactList.Add(typeNamePortion + " (Both)", 3);
                                }
                            }
                            catch (Exception)
                            {
                                //do nothing
                            }

                        }
                        // Only leading separators are removed; the trailing ";" after the last
                        // group stays.
                        typeName = typeName.TrimStart(";".ToCharArray());
                        txtTo.Text = typeName;
                    }
                }
                //resize textbox
                resizeTextBox();
			}
            catch (Exception ex)
			{
                ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
		}

        /// <summary>
		/// append String data to To
		/// </summary>
		private void GetMembersFromGroup()
		{
            List<string> groupNameList = new List<string>();
            Group pGroup = new Group();
            try
			{
                foreach (ListViewItem item in lstGroups.SelectedItems)
                {
                    groupNameList.Add(item.Text);
                }
                // The selected group names are sent together in a single ListContact call.
                string[] group = groupNameList.ToArray();
                pGroup.Proxy = System.Net.WebRequest.DefaultWebProxy;
                pGroup.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                xml = pGroup.ListContact(username, password, group, ref contactList, ref resultText, ref code);
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xml);
                XmlElement root = xDoc.DocumentElement;
                XmlNodeList nodes = root.SelectNodes("//Record");
                string strnum = string.Empty;
                foreach (XmlNode detailsnode in nodes)
                {
                    if (rbtnSMS.Checked)
                        if (!(txtTo.Text.Contains(detailsnode["PhoneNumber"].InnerText)))
                            strnum = strnum + detailsnode["PhoneNumber"].InnerText + "; ";
                        else if (rbtnEmail.Checked)
                            if (!(txtTo.Text.Contains(detailsnode["EmailAddress"].InnerText)))
                                strnum = strnum + detailsnode["EmailAddress"].InnerText + "; ";
                    // In Both mode the phone and email are added as a "; "-separated pair, unless
                    // that exact pair is already in txtTo.
                    if (rbtnBoth.Checked)
                        if (!(txtTo.Text.Contains(detailsnode["PhoneNumber"].InnerText + "; " + detailsnode["EmailAddress"].InnerText + "; ")))
                            strnum = strnum + detailsnode["PhoneNumber"].InnerText + "; " + detailsnode["EmailAddress"].InnerText + "; ";
                }
                // Only leading ';' characters are trimmed, so the appended text still ends in ";
                // ".
                strnum = strnum.TrimStart(';');
                txtTo.Text = txtTo.Text + strnum;
            }
            catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

  		protected void resizeTextBox()
		{
			try
			{
				txtTo.ScrollBars = ScrollBars.Vertical;
				// Estimates 20 pixels per character. With the designer width of 327, 17 characters
				// (340) switch the box to 45 pixels high, while 16 (320) do not. The height never
				// shrinks back.
				if ((txtTo.TextLength * 20) > txtTo.Width)
				{
					txtTo.ScrollBars = ScrollBars.Vertical;
					txtTo.Height = 45;
				}
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

  		private void lstGroups_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click has the same effect as pressing To.
			addNameText();
		}
		
		/// <summary>
		/// Clear list view.
		/// </summary>
		/// <param name="lvwcntrl"></param>
		protected void clearListview(System.Windows.Forms.ListView lvwcntrl)
		{
			try
			{
				lvwcntrl.Items.Clear();
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		/// <summary>
		/// enable or disable the location selection
		/// </summary>
		protected void enableControls(bool status)
		{
			try
			{
				// Only the location combo is locked while a load runs; the lists and buttons stay
				// usable.
				cboLocation.Enabled=status;
			}
			catch (Exception ex)
			{
				ApplicationLogger.ErrorLog(this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion
  		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Releases the designer container when one was created, before the base form
					// disposes its controls.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. lstGroups and lstContacts share position (6,67) and size 400x276, so
		/// the mode decides which one is visible. Both start in List view until addRow switches
		/// them, SMS is the default sending option, and the combo is a drop-down list seeded with
		/// the built-in entry.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addressBookdbe));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lstGroups = new System.Windows.Forms.ListView();
			this.clmGroupName = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lstContacts = new System.Windows.Forms.ListView();
			this.clmFirstName = new System.Windows.Forms.ColumnHeader();
			this.clmLastName = new System.Windows.Forms.ColumnHeader();
			this.clmPhoneNumber = new System.Windows.Forms.ColumnHeader();
			this.clmEmail = new System.Windows.Forms.ColumnHeader();
			this.cboLocation = new System.Windows.Forms.ComboBox();
			this.txtTypeName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnTo = new System.Windows.Forms.Button();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstConfig = new System.Windows.Forms.ListView();
			this.lblStatus = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.rbtnBoth = new System.Windows.Forms.RadioButton();
			this.rbtnEmail = new System.Windows.Forms.RadioButton();
			this.rbtnSMS = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lstGroups
			// 
			this.lstGroups.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lstGroups.Alignment = System.Windows.Forms.ListViewAlignment.Default;
			this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmGroupName});
			this.lstGroups.FullRowSelect = true;
			this.lstGroups.GridLines = true;
			this.lstGroups.Location = new System.Drawing.Point(6, 67);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(400, 276);
			this.lstGroups.TabIndex = 4;
			this.lstGroups.UseCompatibleStateImageBehavior = false;
			this.lstGroups.View = System.Windows.Forms.View.List;
			this.lstGroups.Visible = false;
			this.lstGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstGroups_MouseDoubleClick);
			// 
			// clmGroupName
			// 
			this.clmGroupName.Text = "Group Name";
			this.clmGroupName.Width = 271;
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
			this.btnAdd.Location = new System.Drawing.Point(347, 436);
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
			this.btnCancel.Location = new System.Drawing.Point(281, 436);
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
			this.lstContacts.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstContacts.FullRowSelect = true;
			this.lstContacts.GridLines = true;
			this.lstContacts.Location = new System.Drawing.Point(6, 67);
			this.lstContacts.Name = "lstContacts";
			this.lstContacts.Size = new System.Drawing.Size(400, 276);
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
			this.clmEmail.Width = 100;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Location = new System.Drawing.Point(12, 370);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(277, 10);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			// 
			// cboLocation
			// 
			this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLocation.FormattingEnabled = true;
			this.cboLocation.Items.AddRange(new object[] {
            "jalnelia Address Book"});
			this.cboLocation.Location = new System.Drawing.Point(222, 32);
			this.cboLocation.Name = "cboLocation";
			this.cboLocation.Size = new System.Drawing.Size(136, 21);
			this.cboLocation.TabIndex = 11;
			this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
			// 
			// txtTypeName
			// 
			this.txtTypeName.Location = new System.Drawing.Point(6, 32);
			this.txtTypeName.Name = "txtTypeName";
			this.txtTypeName.Size = new System.Drawing.Size(137, 20);
			this.txtTypeName.TabIndex = 12;
			this.txtTypeName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTypeName_KeyUp);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(6, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 15);
			this.label1.TabIndex = 13;
			this.label1.Text = "Enter Names:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(222, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 15);
			this.label2.TabIndex = 14;
			this.label2.Text = "Select From:";
			// 
			// btnTo
			// 
			this.btnTo.BackColor = System.Drawing.Color.Transparent;
			this.btnTo.FlatAppearance.BorderSize = 0;
			this.btnTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTo.Image = ((System.Drawing.Image)(resources.GetObject("btnTo.Image")));
			this.btnTo.Location = new System.Drawing.Point(6, 373);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new System.Drawing.Size(55, 25);
			this.btnTo.TabIndex = 15;
			this.btnTo.UseVisualStyleBackColor = false;
			this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
			// 
			// txtTo
			// 
			this.txtTo.Location = new System.Drawing.Point(74, 376);
			this.txtTo.Multiline = true;
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(327, 20);
			this.txtTo.TabIndex = 16;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(71, 358);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(145, 15);
			this.label3.TabIndex = 17;
			this.label3.Text = "Message Receipients......";
			// 
			// lstConfig
			// 
			this.lstConfig.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.lstConfig.FullRowSelect = true;
			this.lstConfig.GridLines = true;
			this.lstConfig.Location = new System.Drawing.Point(49, 216);
			this.lstConfig.Name = "lstConfig";
			this.lstConfig.Size = new System.Drawing.Size(222, 127);
			this.lstConfig.TabIndex = 18;
			this.lstConfig.UseCompatibleStateImageBehavior = false;
			this.lstConfig.View = System.Windows.Forms.View.List;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.Color.Blue;
			this.lblStatus.Location = new System.Drawing.Point(6, 468);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(152, 13);
			this.lblStatus.TabIndex = 19;
			this.lblStatus.Text = "Loading please wait ...";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 440);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 15);
			this.label4.TabIndex = 25;
			this.label4.Text = "Sending Option:";
			// 
			// rbtnBoth
			// 
			this.rbtnBoth.AutoSize = true;
			this.rbtnBoth.BackColor = System.Drawing.Color.Transparent;
			this.rbtnBoth.Location = new System.Drawing.Point(222, 440);
			this.rbtnBoth.Name = "rbtnBoth";
			this.rbtnBoth.Size = new System.Drawing.Size(47, 17);
			this.rbtnBoth.TabIndex = 24;
			this.rbtnBoth.Text = "Both";
			this.rbtnBoth.UseVisualStyleBackColor = false;
			// 
			// rbtnEmail
			// 
			this.rbtnEmail.AutoSize = true;
			this.rbtnEmail.BackColor = System.Drawing.Color.Transparent;
			this.rbtnEmail.Location = new System.Drawing.Point(165, 440);
			this.rbtnEmail.Name = "rbtnEmail";
			this.rbtnEmail.Size = new System.Drawing.Size(50, 17);
			this.rbtnEmail.TabIndex = 23;
			this.rbtnEmail.Text = "Email";
			this.rbtnEmail.UseVisualStyleBackColor = false;
			// 
			// rbtnSMS
			// 
			this.rbtnSMS.AutoSize = true;
			this.rbtnSMS.BackColor = System.Drawing.Color.Transparent;
			this.rbtnSMS.Checked = true;
			this.rbtnSMS.Location = new System.Drawing.Point(111, 440);
			this.rbtnSMS.Name = "rbtnSMS";
			this.rbtnSMS.Size = new System.Drawing.Size(48, 17);
			this.rbtnSMS.TabIndex = 22;
			this.rbtnSMS.TabStop = true;
			this.rbtnSMS.Text = "SMS";
			this.rbtnSMS.UseVisualStyleBackColor = false;
			// 
			// addressBookdbe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightCyan;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(411, 485);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.rbtnBoth);
			this.Controls.Add(this.rbtnEmail);
			this.Controls.Add(this.rbtnSMS);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.btnTo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtTypeName);
			this.Controls.Add(this.cboLocation);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lstContacts);
			this.Controls.Add(this.lstGroups);
			this.Controls.Add(this.lstConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "addressBookdbe";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "jalnelia - Address Book";
			this.Load += new System.EventHandler(this.addressBook_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
