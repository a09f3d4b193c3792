/*
 * Load fills the username and the remember box from stored settings through m. Sign in first
 * rejects an empty username or password, then asks the account service to verify them; a call that
 * throws is logged and reported, and nothing further happens. On code "00" the window hides,
 * otherwise the service's text is shown. In both cases m.loadResults receives the code, and it
 * acts only on "00".
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CommonFiles
{
    /// <summary>
    /// Sign-in window. A verified sign-in is handed to m.loadResults, which saves it and opens the
    /// send window.
    /// </summary>
    public class login : Form
    {
        public main m = new main();

        private Label lblUsername;
        private Label lblPassword;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private CheckBox chkRemember;
        private Button btnLogin;

        public login()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void login_Load(object sender, EventArgs e)
        {
            try
            {
                txtUsername.Text = m.getUsername();
                // getRemember returns the bool as text, so only the exact string "True" ticks the
                // box.
                chkRemember.Checked = m.getRemember() == "True";
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Called by main.showLogin right after Show, so the cursor starts in the username box.
        /// </summary>
        public void setUsernameFocus()
        {
            ActiveControl = txtUsername;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Length under 1 means empty; a value of only spaces still goes on to the service.
                if (txtUsername.Text.Length < 1 || txtPassword.Text.Length < 1)
                {
                    MessageBox.Show("You must enter your username and password.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string resultText = "";
                string code = "";
                try
                {
                    new ukAccount.Account().Verify(txtUsername.Text, txtPassword.Text, ref resultText, ref code);
                }
                catch (Exception ex)
                {
                    ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, txtUsername.Text, false);
                    MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only "00" counts as a verified sign-in; the window is hidden, not closed, so
                // login_FormClosed does not run here.
                if (code == "00")
                {
                    Hide();
                }
                else
                {
                    MessageBox.Show(resultText, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                m.loadResults(code, txtUsername.Text, txtPassword.Text, chkRemember.Checked);
            }
            catch (Exception ex)
            {
                // Any other error in the handler is logged with an empty user and shows no
                // message.
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a logout every other window is only hidden, so closing this one ends the
            // program.
            if (SendMessage.userLoggedOut)
            {
                Application.Exit();
            }
        }

        private void InitializeComponent()
        {
            this.lblUsername = new Label();
            this.lblPassword = new Label();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.chkRemember = new CheckBox();
            this.btnLogin = new Button();
            this.SuspendLayout();
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new Point(12, 15);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(70, 20);
            this.lblUsername.Text = "Username:";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new Point(12, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(70, 20);
            this.lblPassword.Text = "Password:";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(88, 12);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(190, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(88, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(190, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // chkRemember
            // 
            this.chkRemember.Location = new Point(88, 70);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new Size(110, 20);
            this.chkRemember.TabIndex = 2;
            this.chkRemember.Text = "Remember me";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(203, 96);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 25);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Sign in";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // login
            // 
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new Size(292, 133);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkRemember);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jalnelia - Login";
            this.Load += new EventHandler(this.login_Load);
            this.FormClosed += new FormClosedEventHandler(this.login_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
