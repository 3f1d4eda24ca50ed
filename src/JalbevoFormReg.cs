/*
 * Modal registration dialog that collects an email and a code and passes them to the
 * JalbevoShareware object given to its constructor. When the form loads, JcLang strings replace
 * the designer captions. Register checks both trimmed fields and calls the shareware object only
 * when both are filled. A true result closes the dialog with DialogResult.OK, while Close ends it
 * with Cancel.
 */
using System;
using System.Windows.Forms;

namespace JcControl
{
    public class JalbevoFormReg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private Label lblSerialNumber;
        private Label lblEmail;
        private TextBox tbSerialNumber;
        private TextBox tbEmail;
        private Button btnRegister;
        private Button btnClose;

        private JalbevoShareware _shareware;

        public JalbevoFormReg(JalbevoShareware shareware)
        {
            InitializeComponent();

            _shareware = shareware;
        }

        private void JalbevoFormReg_Load(object sender, EventArgs e)
        {
            // This runs at Load, after InitializeComponent has set the designer defaults such as
            // "Trial", so the localized strings overwrite them.
            LoadString();
        }

        private void JalbevoFormReg_FormClosed(object sender, FormClosedEventArgs e)
        {
  
        }

        private void LoadString()
        {
            Text = JcLang.GetString("FormReg");
            lblInfo.Text = JcLang.GetString("FormRegLabelInfo");
            lblEmail.Text = JcLang.GetString("FormRegLabelEmail");
            lblSerialNumber.Text = JcLang.GetString("FormRegLabelSerialNumber");

            btnRegister.Text = JcLang.GetString("FormRegButtonRegister");
            btnClose.Text = JcLang.GetString("FormRegButtonClose");
        }
        
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The email is checked before the code, so when both are blank only the email message
            // appears and focus moves to the email box.
            string email = tbEmail.Text.Trim();
            if (string.IsNullOrEmpty(email))
            {
                MessageBox.Show(JcLang.GetString("FormRegEmptyEmail"));
                tbEmail.Focus();
                return;
            }

            string serialNumber = tbSerialNumber.Text.Trim();
            if (string.IsNullOrEmpty(serialNumber))
            {
                MessageBox.Show(JcLang.GetString("FormRegEmptySerialNumber"));
                tbSerialNumber.Focus();
                return;
            }

            // On false the dialog stays open with the entered text intact so it can be corrected.
            // On true, assigning DialogResult on a modal form closes it.
            if(_shareware.Reg("", email, serialNumber))
            {
                MessageBox.Show(JcLang.GetString("FormRegRegSuccess"));
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(JcLang.GetString("FormRegInvalidSerialNumber"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(16, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(313, 14);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Please register now!";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(16, 94);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(114, 14);
            this.lblSerialNumber.TabIndex = 5;
            this.lblSerialNumber.Text = "Registeration Code:";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(16, 58);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(113, 14);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "Registeration Email:";
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Location = new System.Drawing.Point(136, 91);
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.Size = new System.Drawing.Size(193, 22);
            this.tbSerialNumber.TabIndex = 6;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(135, 55);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(194, 22);
            this.tbEmail.TabIndex = 4;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(19, 143);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 7;
            this.btnRegister.Text = "&Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(254, 143);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // JalbevoFormReg
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(346, 193);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbSerialNumber);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblSerialNumber);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JalbevoFormReg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trial";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JalbevoFormReg_FormClosed);
            this.Load += new System.EventHandler(this.JalbevoFormReg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
