/*
 * Panel that paints its own background, text and image. The background is a vertical gradient or a
 * solid fill, the Text is aligned inside the padding, and an optional image is placed by
 * ImageAlign. Its outline comes from GetBorderPath, which picks a plain or rounded shape. Setting
 * Image, ImageAlign or ShowImage, or resizing the panel, repaints at once. TextAlign, the colors,
 * ColorStyle and RoundedCorner take effect only at the next paint. A background image, when
 * present, replaces the custom fill.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace JcControl
{
    public class JcPanel : Panel
    {
        /// <summary>
        /// The gradient end points start from the shared JcUtility panel colors and are used only
        /// when ColorStyle is Gradient.
        /// </summary>
        Color _beginColor = JcUtility.PanelBeginColor;
        Color _endColor = JcUtility.PanelEndColor;
        
        #region
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Text is kept in its own field and drawn by OnPaint; setting it repaints immediately. It
        /// starts empty, as Mono cannot create the handle of a control whose Text is null.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Refresh();
            }
        }
        private string _text = string.Empty;

        /// <summary>
        /// DefaultValue only tells the designer which value need not be serialized; the actual
        /// starting value comes from the field initializer.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;

        [Browsable(true)]
        public Color BeginColor
        {
            get { return _beginColor; }
            set { _beginColor = value; }
        }

        [Browsable(true)]
        public Color EndColor
        {
            get { return _endColor; }
            set { _endColor = value; }
        }

        [DefaultValue(ColorStyle.Solid)]
        [Browsable(true)]
        public ColorStyle ColorStyle
        {
            get { return _colorStyle; }
            set { _colorStyle = value; }
        }
        private ColorStyle _colorStyle;

        [Browsable(true)]
        [DefaultValue(false)]
        public bool RoundedCorner
        {
            get { return _roundedCorner; }
            set { _roundedCorner = value; }
        }        
        private bool _roundedCorner;
        
        [Browsable(true)]
        public Image Image
        {
            get { return _image; }
            set 
            {
                _image = value; 
                Refresh();
            }
        }
        private Image _image;
        
        [Browsable(true)]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set 
            { 
                _imageAlign = value;
                Refresh();
            }
        }
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ShowImage
        {
            get { return _showImage; }
            set 
            {
                _showImage = value;
                Refresh();
            }
        }
        private bool _showImage = true;
        #endregion

        public JcPanel()
        {
            InitializeComponent();

            // Double buffering keeps the full repaint that follows each resize and property change
            // from flickering.
            this.DoubleBuffered = true;
            // Solid fills use BackColor, so this is what a new panel shows until ColorStyle is
            // switched to Gradient.
            this.BackColor = JcUtility.TreeViewBackgroundColor;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The window region is rebuilt on every paint so the clip shape follows the current
            // size, Dock and RoundedCorner, with a corner value of 5. The region it replaces is
            // released.
            Region oldRegion = this.Region;
            using (GraphicsPath borderPath = GetBorderPath(new Rectangle(0, 0, this.Width, this.Height), 5))
                this.Region = new Region(borderPath);
            if (oldRegion != null) oldRegion.Dispose();

            // With a background image set, the base Panel paint is used and neither fill is drawn;
            // the text and image are still drawn over it.
            if (this.BackgroundImage != null)
            {
                base.OnPaint(pe);
            }
            else
            {
                Rectangle borderRectangle = ClientRectangle;

                if(_colorStyle == ColorStyle.Gradient)
                {
                    // The gradient runs top to bottom, with BeginColor at the top edge and
                    // EndColor at the bottom.
                    using (Brush lineBackgroundBrush = new LinearGradientBrush(borderRectangle, _beginColor, _endColor, LinearGradientMode.Vertical))
                    {
                        pe.Graphics.FillRectangle(lineBackgroundBrush , borderRectangle);
                    }
                }
                else
                {
                    using(Brush lineBackgroundBrush = new SolidBrush(BackColor))
                    {
                        pe.Graphics.FillRectangle(lineBackgroundBrush, borderRectangle);
                    }
                }
            }

            // JcUtility fills in the StringFormat alignment from TextAlign. The text rectangle is
            // the client area shrunk by Padding, so on a 100x40 panel with padding 5 on every side
            // the text lays out in a 90x30 area at (5,5).
            StringFormat stringFormat = new StringFormat();
            JcUtility.ConvertContentAlignmentToStringFormat(_textAlign, ref stringFormat);

            Rectangle clientRectangle = new Rectangle(ClientRectangle.X + Padding.Left, ClientRectangle.Y + Padding.Top,
                ClientRectangle.Width - Padding.Left - Padding.Right, ClientRectangle.Height - Padding.Top - Padding.Bottom);

            using (Brush textBrush = new SolidBrush(ForeColor))
                pe.Graphics.DrawString(_text ,Font, textBrush, clientRectangle, stringFormat);
            stringFormat.Dispose();

            // The image is drawn last, so it covers the text where the two overlap.
            if (_showImage && _image != null)
            {
                Point location = GetImageLocation(_imageAlign);
                pe.Graphics.DrawImage(_image, location);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Refresh follows the base resize so the region and the fill are recomputed for the
            // new size.
            Refresh();
        }
        
        //辅助
        private GraphicsPath GetBorderPath(Rectangle rect, int corner)
        {
            // Rounding applies only when RoundedCorner is set. Fill or None uses
            // CreateRoundedRectanglePath, and Top and Bottom use the top and bottom variants. Left
            // or Right docking falls through to CreateRectanglePath.
            if (_roundedCorner)
            {
                if (Dock == DockStyle.Fill || Dock == DockStyle.None)
                {
                    return JcUtility.CreateRoundedRectanglePath(rect, corner);
                }
                else if (Dock == DockStyle.Top)
                {
                    return JcUtility.CreateTopRoundedRectanglePath(rect, corner);
                }
                else if (Dock == DockStyle.Bottom)
                {
                    return JcUtility.CreateBottomRoundedRectanglePath(rect, corner);
                }
            }

            return JcUtility.CreateRectanglePath(rect);
        }

        private Point GetImageLocation(ContentAlignment contentAlignment)
        {
            // The default position is centered in the client area without regard to Padding; only
            // edges named by the alignment use Padding. For a 200x100 client area and a 40x20
            // image the center is (80, 40). TopRight with Padding.Right of 5 gives x = 200 − 5 −
            // 40 = 155 and y = Padding.Top.
            int positionX = (ClientRectangle.Width - _image.Width) / 2 + ClientRectangle.X;
            int positionY = (ClientRectangle.Height - _image.Height) / 2 + ClientRectangle.Y;

            if (contentAlignment == ContentAlignment.TopLeft)
            {
                positionX = ClientRectangle.X + Padding.Left;
                positionY = ClientRectangle.Y + Padding.Top;
            }
            else if (contentAlignment == ContentAlignment.TopCenter)
            {
                positionY = ClientRectangle.Y + Padding.Top;
            }
            else if (contentAlignment == ContentAlignment.TopRight)
            {
                positionX = ClientRectangle.X + this.ClientRectangle.Width - Padding.Right - _image.Width;
                positionY = ClientRectangle.Y + Padding.Top;
            }
            else if (contentAlignment == ContentAlignment.MiddleLeft)
            {
                positionX = ClientRectangle.X + this.Padding.Left;
            }
            else if (contentAlignment == ContentAlignment.MiddleCenter)
            {
            }
            else if (contentAlignment == ContentAlignment.MiddleRight)
            {
                positionX = ClientRectangle.X + ClientRectangle.Width - Padding.Right - _image.Width;
            }
            else if (contentAlignment == ContentAlignment.BottomLeft)
            {
                positionX = ClientRectangle.X + Padding.Left;
                positionY = ClientRectangle.Y + ClientRectangle.Height - Padding.Bottom - _image.Height;

            }
            else if (contentAlignment == ContentAlignment.BottomCenter)
            {
                positionY = ClientRectangle.Y + ClientRectangle.Height - Padding.Bottom - _image.Height;
            }
            else if (contentAlignment == ContentAlignment.BottomRight)
            {
                positionX = ClientRectangle.X + ClientRectangle.Width - Padding.Right - _image.Width;
                positionY = ClientRectangle.Y + ClientRectangle.Height - Padding.Bottom - _image.Height;
            }

            return new Point(positionX, positionY);
        }
    }
}
