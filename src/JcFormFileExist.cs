/*
 * Dialog asking how to handle a file that already exists, offering auto rename, replace or skip,
 * plus a "don't ask again" check box. The caller constructs it with the file name, shows it, then
 * reads CopyRule and DontAskMe. OK and Cancel only set DialogResult.
 */
using System.Windows.Forms;

namespace JcControl
{
    public class JcFormFileExist : Form
    {
        private string _file;

        private System.ComponentModel.IContainer components = null;
        private Label lblFileExist;
        private RadioButton rbAutoRename;
        private RadioButton rbReplace;
        private RadioButton rbSkip;
        private CheckBox cbDontAskMe;
        private Button btnOk;
        private Button btnCancel;

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// Maps whichever radio button is checked to a CopyRule. The designer pre-checks auto
        /// rename, and if none is checked the result still falls back to AutoRename.
        /// </summary>
        public CopyRule CopyRule
        {
            get
            {
                if (rbAutoRename.Checked)
                {
                    return CopyRule.AutoRename;
                }
                else if (rbReplace.Checked)
                {
                    return CopyRule.Replace;
                }
                else if (rbSkip.Checked)
                {
                    return CopyRule.Skip;
                }
                else
                {
                    return CopyRule.AutoRename;
                }
            }
        }

        public bool DontAskMe
        {
            get { return cbDontAskMe.Checked; }
        }

        public JcFormFileExist(string file)
        {
            InitializeComponent();

            // The name is stored before LoadString because LoadString formats it into the label's
            // {0} placeholder. Setting File after construction does not update the label.
            _file = file;
            LoadString();
        }

        private void LoadString()
        {
            Text = JcLang.GetString("FileExistCaption");
            lblFileExist.Text = string.Format(JcLang.GetString("FileExistLabel"), _file);
            rbAutoRename.Text = JcLang.GetString("CopyRuleAutoRename");
            rbReplace.Text = JcLang.GetString("CopyRuleReplace");
            rbSkip.Text = JcLang.GetString("CopyRuleSkip");
            cbDontAskMe.Text = JcLang.GetString("DontAskMe");
            btnOk.Text = JcLang.GetString("Ok");
            btnCancel.Text = JcLang.GetString("Cancel");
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
            this.lblFileExist = new System.Windows.Forms.Label();
            this.rbAutoRename = new System.Windows.Forms.RadioButton();
            this.rbReplace = new System.Windows.Forms.RadioButton();
            this.rbSkip = new System.Windows.Forms.RadioButton();
            this.cbDontAskMe = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFileExist
            // 
            this.lblFileExist.Location = new System.Drawing.Point(14, 29);
            this.lblFileExist.Name = "lblFileExist";
            this.lblFileExist.Size = new System.Drawing.Size(313, 49);
            this.lblFileExist.TabIndex = 0;
            this.lblFileExist.Text = "{0} is alread exists! How to handle this file?";
            // 
            // rbAutoRename
            // 
            this.rbAutoRename.AutoSize = true;
            this.rbAutoRename.Checked = true;
            this.rbAutoRename.Location = new System.Drawing.Point(43, 93);
            this.rbAutoRename.Name = "rbAutoRename";
            this.rbAutoRename.Size = new System.Drawing.Size(100, 18);
            this.rbAutoRename.TabIndex = 1;
            this.rbAutoRename.TabStop = true;
            this.rbAutoRename.Text = "Auto Rename";
            this.rbAutoRename.UseVisualStyleBackColor = true;
            // 
            // rbReplace
            // 
            this.rbReplace.AutoSize = true;
            this.rbReplace.Location = new System.Drawing.Point(43, 117);
            this.rbReplace.Name = "rbReplace";
            this.rbReplace.Size = new System.Drawing.Size(67, 18);
            this.rbReplace.TabIndex = 2;
            this.rbReplace.TabStop = true;
            this.rbReplace.Text = "Replace";
            this.rbReplace.UseVisualStyleBackColor = true;
            // 
            // rbSkip
            // 
            this.rbSkip.AutoSize = true;
            this.rbSkip.Location = new System.Drawing.Point(43, 141);
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.Size = new System.Drawing.Size(47, 18);
            this.rbSkip.TabIndex = 3;
            this.rbSkip.TabStop = true;
            this.rbSkip.Text = "Skip";
            this.rbSkip.UseVisualStyleBackColor = true;
            // 
            // cbDontAskMe
            // 
            this.cbDontAskMe.AutoSize = true;
            this.cbDontAskMe.Location = new System.Drawing.Point(17, 180);
            this.cbDontAskMe.Name = "cbDontAskMe";
            this.cbDontAskMe.Size = new System.Drawing.Size(134, 18);
            this.cbDontAskMe.TabIndex = 4;
            this.cbDontAskMe.Text = "Don't ask me again!";
            this.cbDontAskMe.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(70, 221);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 27);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(167, 221);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 27);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // JcFormFileExist
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(341, 269);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbDontAskMe);
            this.Controls.Add(this.rbSkip);
            this.Controls.Add(this.rbReplace);
            this.Controls.Add(this.rbAutoRename);
            this.Controls.Add(this.lblFileExist);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JcFormFileExist";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Exist!";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
