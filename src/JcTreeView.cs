/*
 * Owner-draws every row of a borderless tree view with a gradient for the selected row that
 * changes with focus. Top-level rows get bold shadowed text unless NormalRoot is set. Nodes show
 * their image, and nodes with children show one of four arrow images. Flicker is cut by buffered
 * painting styles, the native double-buffer extended style and discarding message 0x0014. When
 * JcUtility.IsVista is false it also sets UserPaint, so OnPaint makes the native control render
 * into the supplied Graphics first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace JcControl
{
	public class JcTreeView : TreeView
	{
		#region basic extended style

		private const int TV_FIRST = 0x1100;
		private const int TVM_SETBKCOLOR = TV_FIRST + 29;
		private const int TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
		private const int TVS_EX_DOUBLEBUFFER = 0x0004;

		/// <summary>
		/// When true, level-0 rows are drawn like any other row, without the bold font and shadow.
		/// </summary>
		private bool _normalRoot;
		private System.ComponentModel.IContainer components = null;

		[System.ComponentModel.DefaultValue(false)]
		public bool NormalRoot
		{
			get { return _normalRoot; }
			set { _normalRoot = value; }
		}

		public JcTreeView()
		{
			InitializeComponent();

			BorderStyle = BorderStyle.None;
			BackColor = JcUtility.TreeViewBackgroundColor;
			ShowLines = false;
			FullRowSelect = true;
			HideSelection = false;
			ItemHeight = 21;
			DrawMode = TreeViewDrawMode.OwnerDrawAll;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// UserPaint is turned on here when IsVista is false, and OnPaint checks this style
			// before sending its print message.
			if (!JcUtility.IsVista)
				this.SetStyle(ControlStyles.UserPaint, true);
		}

		private void UpdateExtendedStyles()
		{
			int exStyle = 0;

			if (DoubleBuffered)
				exStyle |= TVS_EX_DOUBLEBUFFER;

			// The wParam is the mask of bits to change and the lParam holds their new values, so
			// only the double-buffer bit is touched. Nothing is sent when DoubleBuffered is false.
			if (exStyle != 0)
				Win32.SendMessage(Handle, TVM_SETEXTENDEDSTYLE, new IntPtr(TVS_EX_DOUBLEBUFFER), new IntPtr(exStyle));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateExtendedStyles();
			// The native background colour is set from BackColor, converted to a Win32 COLORREF,
			// on every handle creation unless IsXP is true.
			if (!JcUtility.IsXP)
				Win32.SendMessage(Handle, TVM_SETBKCOLOR, IntPtr.Zero, new IntPtr(ColorTranslator.ToWin32(BackColor)));
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.GetStyle(ControlStyles.UserPaint))
			{
				// Asks the default window procedure to print the client area into the HDC of the
				// paint Graphics.
				Message m = new Message();
				m.HWnd = this.Handle;
				m.Msg = (int)Win32.WM.PRINTCLIENT;
				m.WParam = pe.Graphics.GetHdc();
				m.LParam = (IntPtr)((int)Win32.PRF.CLIENT);
				this.DefWndProc(ref m);
				// The HDC must be released before the Graphics is used again in base.OnPaint,
				// since GDI+ refuses drawing while it is held.
				pe.Graphics.ReleaseHdc(m.WParam);
			}

			base.OnPaint(pe);
		}
		#endregion

		#region anti-aliasing in drawing nodes

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (!e.Node.IsVisible) return;

			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			Color foreColor = Color.Black;
			Font font = e.Node.NodeFont;
			if (font == null) font = this.Font;

			// indent of the node's level within the row
			int indent = e.Bounds.X + this.Indent * e.Node.Level + 4;
			// Text starts 12 pixels after the arrow column, or 28 when an image is present. For
			// example, with Bounds.X 0, Indent 19 and Level 2, indent is 0 + 38 + 4 = 42, the
			// arrow is at 42, the image at 54 and the text at 54 or 70.
			Rectangle nodeRect = new Rectangle(indent + 12, e.Bounds.Top + 1, e.Bounds.Width, e.Bounds.Height);
			if (this.ImageList != null && (e.Node.ImageIndex != -1 || !string.IsNullOrEmpty(e.Node.ImageKey)))
				nodeRect = new Rectangle(indent + 12 + 16, e.Bounds.Top + 1, e.Bounds.Width, e.Bounds.Height);

			// anti-aliasing
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;

			// node status
			if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
			{
				foreColor = Color.White;
				if (this.Focused)
				{
					// The gradient fills the whole row bounds, so full-row selection covers the
					// arrow and image columns too.
					using (LinearGradientBrush b = new LinearGradientBrush(e.Bounds, JcUtility.TreeViewSelectBeginColor, JcUtility.TreeViewSelectEndColor, LinearGradientMode.Vertical))
						e.Graphics.FillRectangle(b, e.Bounds);
				}
				else
				{
					using (LinearGradientBrush b = new LinearGradientBrush(e.Bounds, JcUtility.TreeViewSelectUnfocusedBeginColor, JcUtility.TreeViewSelectUnfocusedEndColor, LinearGradientMode.Vertical))
						e.Graphics.FillRectangle(b, e.Bounds);
				}

				// The shadow copy of the text is drawn one pixel lower first, then the main text
				// is drawn over it at the original position. Selected rows use a dark shadow under
				// light text.
				if (e.Node.Level == 0 && !this._normalRoot)
				{
					font = new Font(font, FontStyle.Bold);
					foreColor = JcUtility.LightShadowColor;
					nodeRect.Offset(0, 1);
					using (SolidBrush shadow = new SolidBrush(JcUtility.DarkShadowColor))
						e.Graphics.DrawString(e.Node.Text, font, shadow, nodeRect, stringFormat);
					nodeRect.Offset(0, -1);
				}
			}
			else
			{
				using (SolidBrush back = new SolidBrush(this.BackColor))
					e.Graphics.FillRectangle(back, e.Bounds);
				// Unselected root rows swap the pair, using a light shadow under dark text.
				if (e.Node.Level == 0 && !this._normalRoot)
				{
					font = new Font(font, FontStyle.Bold);
					foreColor = JcUtility.DarkShadowColor;
					nodeRect.Offset(0, 1);
					using (SolidBrush shadow = new SolidBrush(JcUtility.LightShadowColor))
						e.Graphics.DrawString(e.Node.Text, font, shadow, nodeRect, stringFormat);
					nodeRect.Offset(0, -1);
				}
			}
			using (SolidBrush fore = new SolidBrush(foreColor))
				e.Graphics.DrawString(e.Node.Text, font, fore, nodeRect, stringFormat);
			stringFormat.Dispose();
			// The bold root font was made for this row alone.
			if (e.Node.Level == 0 && !this._normalRoot)
				font.Dispose();

			// node image
			if (this.ImageList != null)
			{
				// ImageIndex wins over ImageKey when both are set, the same rule that decides the
				// 16-pixel text shift above.
				if (e.Node.ImageIndex != -1)
					e.Graphics.DrawImage(this.ImageList.Images[e.Node.ImageIndex], new Point(indent + 12, e.Bounds.Top + 1));
				else if (!string.IsNullOrEmpty(e.Node.ImageKey))
					e.Graphics.DrawImage(this.ImageList.Images[e.Node.ImageKey], new Point(indent + 12, e.Bounds.Top + 1));
			}

			// arrow node
			if (e.Node.Nodes.Count > 0)
			{
				// The image is chosen from two states: expanded or collapsed, and selected or not,
				// giving four arrow variants.
				if (e.Node.IsExpanded)
				{
					if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
						e.Graphics.DrawImage(JcUtility.TreeViewArrow4, new Point(indent, e.Bounds.Top + 5));
					else
						e.Graphics.DrawImage(JcUtility.TreeViewArrow2, new Point(indent, e.Bounds.Top + 5));
				}
				else
				{
					if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
						e.Graphics.DrawImage(JcUtility.TreeViewArrow3, new Point(indent, e.Bounds.Top + 5));
					else
						e.Graphics.DrawImage(JcUtility.TreeViewArrow1, new Point(indent, e.Bounds.Top + 5));
				}
			}
		}

		#endregion

		#region suppress background erasing

		protected override void WndProc(ref Message m)
		{
			// Message 0x0014 is rewritten to 0x0000 before the base procedure sees it, so that
			// message does nothing. The owner-drawn rows repaint their own background instead.
			if (0x0014 == m.Msg)
				m.Msg = 0x0000;

			base.WndProc(ref m);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
