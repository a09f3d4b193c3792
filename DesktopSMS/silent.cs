/*
 * Runs the program without a window. It attaches to the console of the launching process, prints
 * usage or status text there, and sends a message through the CommonFiles.ukMessage service. The
 * sendSMS overloads all lead to the six-argument one: a missing reference becomes null, and
 * missing credentials come from the saved settings, read through a MainController. Callers
 * construct an instance, call printHelp, print or sendSMS, and then call unload to release the
 * console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Threading;

namespace DesktopSMS
{
    public class silent
    {
        /// <summary>
        /// These fields are filled by reference from each Send call and keep their last values
        /// between calls on the same instance. The code field starts empty, so success is only
        /// reported after Send sets it.
        /// </summary>
        private decimal anyTimeBalance;
        private decimal offPeakBalance;
        private int messagesSent;
        private string code = "";
        private string resultText = "";

        /// <summary>
        /// Used here only to read the saved username and password.
        /// </summary>
        public MainController mainForm = new MainController();

        public silent()
        {
            // AttachConsole with -1 is the Win32 request for the parent process's console, so
            // output appears where the program was started. The blank line starts that output on a
            // fresh line.
            Win32.AttachConsole(-1);
            Console.WriteLine("");
        }

        public void print(string text)
        {
            Console.WriteLine(text);
        }

        public void printHelp()
        {
            Console.WriteLine("DESKTOPSMS USAGE:");
            Console.WriteLine("");
            Console.WriteLine("DesktopSMS [ [/m:<message> ¦ /n:<numbers>] [/g]");
            Console.WriteLine("\t   [/s [/u:<username> ¦ /p:<password>] ] ] [file]");
            Console.WriteLine("");
            Console.WriteLine("\t/m \t\tspecifies the message text to send");
            Console.WriteLine("\t/n \t\tspecifies the numbers to send the message to. Enclose");
            Console.WriteLine("\t\t\tin quote marks and separate with a semi colon.");
            Console.WriteLine("\t/g \t\tspecifies the reference text (or guid) of the message.");
            Console.WriteLine("\t/s \t\tto use silent mode. The client will not be displayed");
            Console.WriteLine("\t\t\tand will close after sending the message.");
            Console.WriteLine("\t/u \t\tspecifies a different user account than stored in the");
            Console.WriteLine("\t\t\tprogram settings.");
            Console.WriteLine("\t/p \t\tspecifies the password for the above account.");
            Console.WriteLine("\tfile \t\tthe saved *.sms file to be opened by the client. This");
            Console.WriteLine("\t\t\twill be sent immediately if running in silent mode. It");
            Console.WriteLine("\t\t\twill override any /m /n or /g arguments. It can also be");
            Console.WriteLine("\t\t\tset to send later if specified in the file.");
            Console.WriteLine("");
            Console.WriteLine("Examples:");
            Console.WriteLine("> DesktopSMS /m:\"Hello World\" /n:\"555 123-4567\"");

            Console.WriteLine("> DesktopSMS /m \"Hello World\" /n \"555 123-4567; +44700 123456\" /g \"My Messages\" " +
                "  /s /u \"user@account.com\" /p \"password\"");

            Console.WriteLine("> DesktopSMS \"C:\\Message.sms\" /s");
        }

        public void sendSMS(string message, string numbers, DateTime date)
        {
            sendSMS(message, numbers, date, null);
        }

        public void sendSMS(string message, string numbers, DateTime date, string reference)
        {
            // The password comes back already decrypted from getPassword.
            string username = mainForm.getUsername();
            string password = mainForm.getPassword();
            sendSMS(message, numbers, date, reference, username, password);
        }

        public void sendSMS(string message, string numbers, DateTime date, 
            string username, string password)
        {
            sendSMS(message, numbers, date, null, username, password);
        }

        public void sendSMS(string message, string numbers, DateTime date,
            string reference, string username, string password)
        {
            try
            {
                Console.WriteLine("Sending Messages...");
                // An empty reference is sent as null, the same as giving no /g at all.
                if (reference == "")
                {
                    reference = null;
                }

                bool throwError = false;

                // A null message throws here and is reported by the general handler below. An
                // empty message prints a notice, and nothing is sent.
                if (message.Length < 1)
                {
                    //Error: No message text
                    Console.WriteLine("You have not entered any message text.");
                    throwError = true;
                }

                if (!throwError)
                {
                    string[] messageType = { "2" };
                    string[] destinationType = { "1" };
                    // Numbers are split on ';' and each part keeps only digits and '+'. For
                    // example, "+12 (34) 5;0 6" becomes "+12345" and "06". A trailing ';' leaves
                    // an empty entry, which stays in the array.
                    string[] destination = numbers.Split(';');
                    for (int i = 0; i < destination.Length; i++)
                    {
                        string sDestination = "";
                        foreach (char c in destination[i].ToCharArray())
                        {
                            if (Char.IsDigit(c) || c == '+')
                            {
                                sDestination += c;
                            }
                        }
                        destination[i] = sDestination;
                    }

                    string[] emailAttachment = { "" };
                    // Send is bound at run time through dynamic, so a mismatch in the named
                    // arguments throws an exception, caught by the general handler below, rather
                    // than failing the build.
                    dynamic messageUK = new CommonFiles.ukMessage.Message();

                    messageUK.Send(Username: username, Password: password, MessageType: messageType, DestinationType: destinationType,
                        Destination: destination, Message: message, DateToSend: date, GUID: reference, emailSubject: null, 
                        MessagesSent: ref messagesSent, AnyTimeBalance: ref anyTimeBalance, OffPeakBalance: ref offPeakBalance,
                        ResultText: ref resultText, Code: ref code);

                    if (code == "00")
                    {
                        Console.WriteLine("Sent! Please press enter.");
                    }
                    else
                    {
                        Console.WriteLine("There has been a error.");
                    }
                }

            }
            catch (WebException we)
            {
                // A timeout has its own text on the console. Any other web failure is printed as
                // the general handler below prints errors, so the caller still unloads the console.
                if (we.Status == WebExceptionStatus.Timeout)
                {
                    Console.WriteLine("The request took too long to complete");
                }
                else
                {
                    Console.WriteLine("An error occurred: " + we.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
            }
        }

        /// <summary>
        /// Releases the console attached in the constructor, so it should be the last call on the
        /// instance.
        /// </summary>
        public void unload()
        {
            Win32.FreeConsole();
        }

    }
}
