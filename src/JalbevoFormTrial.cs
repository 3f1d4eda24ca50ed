using System;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// Trial reminder: shows the days left and the number limit, with Buy Now, Register and a
    /// button to go on with the trial.
    /// </summary>
    public class JalbevoFormTrial : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private Button btnBuyNow;
        private Button btnRegister;
        private Button btnContinue;

        private JalbevoShareware _shareware;

        public JalbevoFormTrial(JalbevoShareware shareware)
        {
            InitializeComponent();

            _shareware = shareware;
        }

        private void JalbevoFormTrial_Load(object sender, EventArgs e)
        {
            LoadString();
        }

        private void LoadString()
        {
            Text = JcLang.GetString("FormTrial");
            lblInfo.Text = _shareware.GetTrialString();
            btnBuyNow.Text = JcLang.GetString("FormTrialButtonBuyNow");
            btnRegister.Text = JcLang.GetString("FormTrialButtonRegister");
            btnContinue.Text = JcLang.GetString("FormTrialButtonContinue");
        }

        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            _shareware.BuyNow();
        }

        /// <summary>
        /// A successful registration closes the reminder.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (_shareware.ShowReg())
            {
                DialogResult = DialogResult.OK;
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
            this.btnBuyNow = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(16, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(313, 60);
            this.lblInfo.TabIndex = 0;
            // 
            // btnBuyNow
            // 
            this.btnBuyNow.Location = new System.Drawing.Point(19, 96);
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.Size = new System.Drawing.Size(92, 23);
            this.btnBuyNow.TabIndex = 1;
            this.btnBuyNow.Text = "&Buy Now";
            this.btnBuyNow.UseVisualStyleBackColor = true;
            this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(128, 96);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(92, 23);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "&Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnContinue.Location = new System.Drawing.Point(237, 96);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(92, 23);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "&Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // JalbevoFormTrial
            // 
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(346, 136);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnBuyNow);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JalbevoFormTrial";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trial";
            this.Load += new System.EventHandler(this.JalbevoFormTrial_Load);
            this.ResumeLayout(false);
        }
    }
}
