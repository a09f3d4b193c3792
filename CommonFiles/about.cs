/*
 * Fixed-size About dialog showing the program name; the Close button, also the accept button,
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonFiles
{
    public class about : Form
    {
        public Label lblTitle;
        private Button btnClose;

        public about()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(260, 25);
            this.lblTitle.Text = "jalnelia";
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(197, 55);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // about
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new Size(284, 92);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "about";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jalnelia - About";
            this.ResumeLayout(false);
        }
    }
}
