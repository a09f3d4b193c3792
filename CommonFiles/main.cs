namespace CommonFiles
{
    /// <summary>
    /// Window controller shared by the forms. These bodies serve CommonFiles.exe with its own
    /// settings; DesktopSMS.MainController overrides them for DesktopSMS.exe.
    /// </summary>
    public class main
    {
        public about about;
        public report report;
        public balanceForm balance;
        public login log;

        public virtual void showAbout()
        {
            about = new about();
            about.Show();
        }

        public virtual void showReports()
        {
            report = new report();
            report.Show();
        }

        public virtual void showBalance()
        {
            balance = new balanceForm();
            balance.Show();
        }

        public virtual void showLogin()
        {
            log = new login();
            log.Show();
            log.setUsernameFocus();
        }

        /// <summary>
        /// Saves the sign-in and opens the send window, only when the verify code is "00". The
        /// password is stored encrypted with the key that Program reads it back with.
        /// </summary>
        public virtual void loadResults(string code, string username, string password, bool remme)
        {
            if (code == "00")
            {
                Properties.Settings.Default.username = username;
                Properties.Settings.Default.password = encryption.EncryptString(password, "<passphrase>");
                Properties.Settings.Default.rememberme = remme;
                Properties.Settings.Default.Save();

                new SendMessage().Show();
            }
        }

        public virtual string getUsername()
        {
            return Properties.Settings.Default.username;
        }

        public virtual string getPassword()
        {
            return encryption.DecryptString(Properties.Settings.Default.password, "<passphrase>");
        }

        public virtual string getRemember()
        {
            return Properties.Settings.Default.rememberme.ToString();
        }
    }
}
