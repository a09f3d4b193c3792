/*
 * Starts the desktop client. It first applies the process-wide HTTPS settings, then, if the user
 * chose to be remembered, decrypts the saved password and verifies it with the account service.
 * The result decides whether the send window or the login window opens.
 */
using System;
using System.Windows.Forms;

namespace CommonFiles
{
    public static class Program
    {
        private static string username;
        private static string password;

        [STAThread]
        private static void Main()
        {
            // Created before any form runs, so its connection settings cover every web-service
            // call; the instance is not kept.
            new SSLCertificate();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // rememberme is a bool, so ToString gives "True" or "False", which matches the
            // comparison below.
            string rememberMe = Properties.Settings.Default.rememberme.ToString();
            if (rememberMe == "True")
            {
                string resultCode = "";
                string resultText = "";
                username = Properties.Settings.Default.username.ToString();
                password = encryption.DecryptString(Properties.Settings.Default.password.ToString(), "<passphrase>");
                new ukAccount.Account().Verify(username, password, ref resultText, ref resultCode);
                // The send window opens only when Verify reports code "00"; otherwise the login
                // window opens, so the user can sign in again.
                if (resultCode == "00")
                {
                    Application.Run(new SendMessage());
                }
                else
                {
                    Application.Run(new login());
                }
            }
            else
            {
                Application.Run(new login());
            }
        }

        public static string platform = Properties.Settings.Default.platform.ToString() ?? "UK";
    }
}
