/*
 * Borderless splash or about window that can be sized to, and painted with, a background image,
 * and that shows rows of text stacked from one corner. CreateLabel and CreateLinkLabel only add a
 * label to the form's Controls; it must also be passed to AddLabel to be positioned and reachable
 * through the indexer. Positions are computed when the form loads and again whenever a row's text
 * is set through the indexer. In About mode a click on the form closes it; in other modes the wait
 * cursor is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JcControl
{
    public class JcFormSplash : Form
    {
        /// <summary>
        /// Margins from the chosen corner, and the distance between row tops, in pixels. These are
        /// static and shared by all instances.
        /// </summary>
        private static int _marginX = 8;
        private static int _marginY = 8;
        private static int _rowSpacing = 18;

        private SplashMode _mode;
        private ContentAlignment _align = ContentAlignment.TopLeft;
        private List<Label> _labels = new List<Label>(); 
        private IContainer components = null;
        
        /// <summary>
        /// The index follows the order of AddLabel calls. Setting a row re-runs ArrangeLabels
        /// because AutoSize can change the label's width, which the right-aligned layouts depend
        /// on.
        /// </summary>
        public string this[int index]
        {
            get { return _labels[index].Text; }
            set { _labels[index].Text = value; ArrangeLabels(); }
        }

        public JcFormSplash(SplashMode mode, ContentAlignment align, Image image)
        {
            InitializeComponent();
            if (image != null)
            {
                // The form takes the image's size, so the corner positions in ArrangeLabels are
                // measured against the image edges.
                Size = image.Size;
                this.BackgroundImage = image;
            }

            _mode = mode;
            _align = align;
            if (mode == SplashMode.About)
            {
                // Only clicks on the form surface itself are handled; a click that lands on a
                // label goes to that label instead.
                Click += new EventHandler(JcSplash_Click);
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
            }
        }

        public JcFormSplash(SplashMode mode, ContentAlignment align) : this(mode, align, null) { }
        public JcFormSplash(Image image) : this(SplashMode.Splash, ContentAlignment.TopLeft, image) { }
        public JcFormSplash(SplashMode mode, Image image) : this(mode, ContentAlignment.TopLeft, image) { }
        public JcFormSplash(ContentAlignment align, Image image) : this(SplashMode.Splash, align, image) { }
                
        public JcFormSplash(SplashMode mode) : this(mode, ContentAlignment.TopLeft, null){}
        public JcFormSplash(ContentAlignment align) : this(SplashMode.Splash, align, null) { }
        public JcFormSplash() : this(SplashMode.Splash, ContentAlignment.TopLeft, null) { }

        public Label CreateLabel(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Text = text;
            this.Controls.Add(label);

            return label;
        }

        public LinkLabel CreateLinkLabel(string text)
        {
            LinkLabel linkLabel = new LinkLabel();
            linkLabel.AutoSize = true;
            linkLabel.BackColor = Color.Transparent;
            linkLabel.Text = text;
            linkLabel.TabStop = false;
            linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
            
            this.Controls.Add(linkLabel);

            return linkLabel;
        }

        public void AddLabel(Label label)
        {
            _labels.Add(label);
        }

        void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;
            // The link's displayed text is passed to Process.Start unchanged.
            System.Diagnostics.Process.Start(linkLabel.Text);
        }

        private void JcSplash_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void JcSplashForm_Load(object sender, EventArgs e)
        {
            ArrangeLabels();
        }

        /// <summary>
        /// For TopLeft with three rows, the tops are 8, 26 and 44. For BottomLeft on a form 300
        /// high with 14-pixel labels, row 0 gets 300 − (8 + 36) − 14 = 242, row 1 gets 260 and row
        /// 2 gets 278, so the last row sits 8 pixels above the bottom edge. Alignments other than
        /// the four corners leave labels where they are.
        /// </summary>
        private void ArrangeLabels()
        {
            switch (_align)
            {
                case ContentAlignment.TopLeft:
                    for (int i = 0; i < _labels.Count; i++)
                    {
                        Label label = _labels[i];

                        label.Left = _marginX;
                        label.Top = _marginY + _rowSpacing * i;
                    }
                    break;

                case ContentAlignment.BottomLeft:
                    for (int i = 0; i < _labels.Count; i++)
                    {
                        Label label = _labels[i];

                        label.Left = _marginX;
                        label.Top = this.Height - (_marginY + _rowSpacing * (_labels.Count - i - 1)) - label.Height;
                    }
                    break;

                case ContentAlignment.TopRight:
                    for (int i = 0; i < _labels.Count; i++)
                    {
                        Label label = _labels[i];

                        label.Left = this.Width - _marginX - label.Width;
                        label.Top = _marginY + _rowSpacing * i;
                    }
                    break;

                case ContentAlignment.BottomRight:
                    for (int i = 0; i < _labels.Count; i++)
                    {
                        Label label = _labels[i];

                        label.Left = this.Width - _marginX - label.Width;
                        label.Top = this.Height - (_marginY + _rowSpacing * (_labels.Count - i - 1)) - label.Height;
                    }
                    break;
            }

            // Refresh repaints at once, so new positions show even if the caller keeps the UI
            // thread busy before the message loop runs again.
            this.Refresh();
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
            this.SuspendLayout();
            // 
            // JcSplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JcSplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JcSplashForm";
            this.Load += new System.EventHandler(this.JcSplashForm_Load);
            this.ResumeLayout(false);
        }
    }
}
