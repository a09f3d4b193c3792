/*
 * The balance lookup runs in the Load handler, not the constructor. It reads the stored username
 * and decrypted password through m, calls the account service's GetBalance, and fills the two
 * labels. A code of "00" shows both balances; any other code puts the service's result text in the
 * first label and blanks the second. Errors in building the controls or contacting the server are
 * logged rather than thrown, and only the server failure shows a message box.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CommonFiles
{
    /// <summary>
    /// Shows the account's any-time and off-peak balance, or the service's reason when the call
    /// fails.
    /// </summary>
    public class balanceForm : Form
    {
        /// <summary>
        /// m is a plain main, so getUsername and getPassword use its own bodies, which read this
        /// program's settings.
        /// </summary>
        public main m = new main();

        private Label lblAnyTime;
        private Label lblOffPeak;
        private Button btnClose;

        public balanceForm()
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

        private void balanceForm_Load(object sender, EventArgs e)
        {
            string username = "";
            try
            {
                username = m.getUsername();
                decimal anyTimeBalance = 0.0M;
                decimal offPeakBalance = 0.0M;
                string resultText = "";
                string code = "";
                new ukAccount.Account().GetBalance(username, m.getPassword(), ref anyTimeBalance, ref offPeakBalance, ref resultText, ref code);
                if (code == "00")
                {
                    lblAnyTime.Text = "Any Time Balance: " + anyTimeBalance.ToString();
                    lblOffPeak.Text = "Off Peak Balance: " + offPeakBalance.ToString();
                }
                else
                {
                    lblAnyTime.Text = resultText;
                    lblOffPeak.Text = "";
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, username, false);
                MessageBox.Show("Error contacting server.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblAnyTime = new Label();
            this.lblOffPeak = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblAnyTime
            // 
            this.lblAnyTime.Location = new Point(12, 15);
            this.lblAnyTime.Name = "lblAnyTime";
            this.lblAnyTime.Size = new Size(260, 20);
            // 
            // lblOffPeak
            // 
            this.lblOffPeak.Location = new Point(12, 40);
            this.lblOffPeak.Name = "lblOffPeak";
            this.lblOffPeak.Size = new Size(260, 20);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(197, 70);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // balanceForm
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new Size(284, 107);
            this.Controls.Add(this.lblAnyTime);
            this.Controls.Add(this.lblOffPeak);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "balanceForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jalnelia - Balance";
            this.Load += new EventHandler(this.balanceForm_Load);
            this.ResumeLayout(false);
        }
    }
}
