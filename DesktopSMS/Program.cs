/*
 * Starts the program in one of three modes. /h or /help prints usage, a run without /s opens the
 * windowed client, and /s sends a message from the console with no window. In windowed mode, the
 * remembered account is verified when the remember flag is set. A "00" result opens the send
 * window, filled from /m, /n, /g and any .sms files; otherwise the login window opens. Silent mode
 * gathers the message, numbers, account and reference from the switches, lets .sms files replace
 * them, and calls the sendSMS overload that matches what was supplied.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using CommandLine.Utility;

namespace DesktopSMS
{
    static class Program
    {
        /// <summary>
        /// Only the windowed path sets these fields. The silent path declares locals with the same
        /// names, which hide them.
        /// </summary>
        private static string username;
        private static string password;
         
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]
        static void Main(string[] args)
        {
            new CommonFiles.SSLCertificate();
            Arguments options = new Arguments(args);

            // Help takes priority over every other switch: with /h or /help, nothing is sent and
            // no window opens.
            if (options["h"] != null || options["help"] != null)
            {
                //Printout help file
                silent s = new silent();
                s.printHelp();
                s.unload();
            }
            else
            {
                //Check for silent argument
                if (options["s"] == null)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // The flag is compared as text, so only the exact string "True" starts the
                    // remembered login.
                    if (Properties.Settings.Default.rememberme.ToString() == "True")
                    {
                        dynamic acc = new CommonFiles.ukAccount.Account();
                        string code = "";
                        string res = "";
                        username = Properties.Settings.Default.username.ToString();
                        password = CommonFiles.encryption.DecryptString(Properties.Settings.Default.password.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        // Verify fills res and code by reference, and only code is checked below.
                        acc.Verify(Username: username, Password: password, ResultText: ref res, Code: ref code);
                        // If the remembered credentials fail verification, the login window
                        // opens instead.
                        if (code == "00")
                        {
                            // The window opens with what /m, /n, /g or a .sms file give.
                            sendForm form = new sendForm();
                            form.setMessageTextGui(options["m"]);
                            form.setAddressBox(options["n"], false);
                            form.setGuid(options["g"]);
                            // Arguments ending in ".sms" (a case-sensitive match) are opened in
                            // argument order, after the switch values have been set on the form.
                            foreach (string s in args)
                            {
                                if (s.EndsWith(".sms"))
                                {
                                    form.openMessage(s);
                                }
                            }
                            Application.Run(form);
                        }
                        else
                        {
                            Application.Run(new Login());
                        }
                    }
                    else
                    {
                        Application.Run(new Login());
                    }
                }
                else
                {
                    //Do silent code
                    silent silent = new silent();
                    string message = options["m"];
                    string numbers = options["n"];
                    string username = options["u"];
                    string password = options["p"];
                    string reference = options["g"];
                    // Stays at DateTime.MinValue unless a .sms file supplies DateToSend, and is
                    // passed to sendSMS either way.
                    DateTime dateToSend = DateTime.MinValue;

                    // Files are read in argument order. When several .sms files are given, a later
                    // file's values replace an earlier one's. An element a file lacks leaves the
                    // switch value in place.
                    foreach (string s in args)
                    {
                        if (s.EndsWith(".sms"))
                        {
                            XmlTextReader xreader = new XmlTextReader(s);
                            // With no resolver set, the reader does not fetch external resources
                            // such as a referenced DTD.
                            xreader.XmlResolver = null;

                            while (xreader.Read())
                            {
                                if (xreader.NodeType == XmlNodeType.Element)
                                {
                                    if (xreader.Name == "Message")
                                    {
                                        // Reads forward to the closing Message tag. Children are
                                        // matched by element name alone, so an element nested at
                                        // any depth inside Message is picked up, and unknown names
                                        // are passed over.
                                        while (!(xreader.Name == "Message" && xreader.NodeType == XmlNodeType.EndElement))
                                        {
                                            xreader.Read();
                                            if (xreader.NodeType == XmlNodeType.Element)
                                            {
                                                switch (xreader.Name)
                                                {
                                                    case ("Text"):
                                                        // Each value is read from the node right after the
                                                        // start tag, as plain text directly inside the element;
                                                        // a Reference may instead wrap DateToSend.
                                                        xreader.Read();
                                                        message = xreader.Value;
                                                        break;

                                                    case ("Address"):
                                                        xreader.Read();
                                                        numbers = xreader.Value;
                                                        break;

                                                    case ("Reference"):
                                                        xreader.Read();
                                                        if (xreader.Name == "DateToSend")
                                                            goto case ("DateToSend");
                                                        reference = xreader.Value;
                                                        break;

                                                    case ("DateToSend"):
                                                        xreader.Read();
                                                        // Convert.ToDateTime parses the text with the
                                                        // current culture's date format.
                                                        dateToSend = Convert.ToDateTime(xreader.Value);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            xreader.Close();
                        }
                    }

                    // Both message and numbers are required. A given account is used only when /u
                    // and /p are both present; if either is missing, sendSMS falls back to the
                    // saved settings. For example, /s /m:hi /n:123 with no file calls the
                    // three-argument overload, which passes a null reference and reads the saved
                    // username and password.
                    if (message != null && numbers != null)
                    {
                        if (username != null && password != null)
                        {
                            if (reference != null)
                            {
                                silent.sendSMS(message, numbers, dateToSend, reference, username, password);
                            }
                            else
                            {
                                silent.sendSMS(message, numbers, dateToSend, username, password);
                            }
                        }
                        else
                        {
                            if (reference != null)
                            {
                                silent.sendSMS(message, numbers, dateToSend, reference);
                            }
                            else
                            {
                                silent.sendSMS(message, numbers, dateToSend);
                            }
                        }
                    }
                    else
                    {
                        silent.print("No message or numbers specified.");
                    }
                    // Releases the console after either the send attempt or the missing-input
                    // notice.
                    silent.unload();
                    silent = null;
                }

            }
        }
    }
}
