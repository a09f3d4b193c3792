/*
 * Supplies the desktop client's side of the shared CommonFiles.main base. It opens the about,
 * report, balance and login windows, stores and reads the saved login, and opens the send window
 * after a successful login. Each window method builds a new form and shows it only if no open form
 * has the same title. If one does, isFormOpened restores that open form instead. The password is
 * written through EncryptString and read through DecryptString with the same key string, so the
 * two calls must change together.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;


namespace DesktopSMS
{
    public class MainController : CommonFiles.main
    {

        sendForm sendForm;

        public override void showAbout()
        {
            about = new CommonFiles.about();
            if (!isFormOpened(about.Text, true))
            {
                about.Show();
                about.lblTitle.Text = "Desktop SMS";
            }
        }

        /// <summary>
        /// Only result code "00" saves the name, the encrypted password and the remember flag, and
        /// then opens the send window. Any other code does nothing here.
        /// </summary>
        public override void loadResults(string code, string username, string password, bool remme)
        {
            if (code == "00")
            {
                Properties.Settings.Default["username"] = username;
                string enc = CommonFiles.encryption.EncryptString(password, "ENCRYPTION_KEY_PLACEHOLDER");
                Properties.Settings.Default["password"] = enc;
                Properties.Settings.Default["rememberme"] = remme;
                Properties.Settings.Default.Save();

                sendForm = new sendForm();
                sendForm.Show();
            }
        }

        public override string getUsername()
        {
            return Properties.Settings.Default["username"].ToString();
        }

        public override string getPassword()
        {
            return CommonFiles.encryption.DecryptString(Properties.Settings.Default["password"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// The flag is stored from a bool, so this returns "True" or "False". Program compares it
        /// with "True".
        /// </summary>
        public override string getRemember()
        {
            return Properties.Settings.Default["rememberme"].ToString();
        }

        public override void showReports()
        {
            report = new report();
            if (!isFormOpened(report.Text, true))
            {
                report.Show();
            }
        }

        public override void showBalance()
        {
            balance = new balanceForm();
            if (!isFormOpened(balance.Text, true))
            {
                balance.Show();
            }
        }

        public override void showLogin()
        {
            log = new Login();
            if (!isFormOpened(log.Text, true))
            {
                log.Show();
            }
            else
            {
                // The open login window is found by title and its username box gets focus. From
                // then on, log refers to that open form, not to the new unshown one.
                log = Application.OpenForms.OfType<CommonFiles.login>().First(f => f.Text == log.Text);
                log.setUsernameFocus();
            }
        }

        /// <summary>
        /// Matches on form title and stops at the first match. With showForm set, the match is made
        /// visible, un-minimised and raised. An exception while walking the open forms is logged
        /// under this method's name and counts as no match.
        /// </summary>
        private bool isFormOpened(string name, bool showForm = false)
        {
            try
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.Text == name)
                    {
                        if (showForm)
                        {
                            frm.Visible = true;
                            frm.WindowState = FormWindowState.Normal;
                            frm.BringToFront();
                        }
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                CommonFiles.ApplicationLogger.ErrorLog("Desktop Main", System.Reflection.MethodBase.GetCurrentMethod().Name, e);
            }

            return false;
        }

    }
}
