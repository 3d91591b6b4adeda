/*
 * Status bar label that takes its font from a FontMgr category and stores Text and ToolTipText as
 * MsgMgr.getMsg returns them. Each constructor forwards its arguments to the base, then sets
 * FontType to Menu so that the font gets loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ToolStripStatusLabel))]
	public class SzToolStripStatusLabel : System.Windows.Forms.ToolStripStatusLabel
	{
		const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;
		protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;
		#region Constructor

		public SzToolStripStatusLabel()
			: base()
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripStatusLabel(Image image)
			: base(image)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripStatusLabel(string text)
			: base(text)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripStatusLabel(string text, Image image)
			: base(text, image)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripStatusLabel(string text, Image image, EventHandler onClick)
			: base(text, image, onClick)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripStatusLabel(string text, Image image, EventHandler onClick, string name)
			: base(text, image, onClick, name)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		#endregion constructor
		#region FontType
		/// <summary>
		/// Gets or sets the Font of the text displayed by the control, according its type.
		/// </summary>
		/// <value>The Font type to use to display text on the control.</value>
		[DefaultValue(FontMgr.FontType.Menu)]
		public virtual FontMgr.FontType FontType
		{
			get { return _fontType; }
			// There is no equality check, so each assignment reloads the font, even when the
			// category is unchanged.
			set
			{
				_fontType = value;
				base.Font = FontMgr.getFont(_fontType);
			}
		}
		/// <summary>
		/// Not written by the designer, so a rebuilt form gets this label's font from the
		/// constructor and any serialized FontType.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion FontTyp
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = MsgMgr.getMsg(value); }
		}
		/// <summary>
		/// Declared new, so a caller holding a ToolStripItem reference sets the base property
		/// directly, without getMsg.
		/// </summary>
		public new string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = MsgMgr.getMsg(value); }
		}
	}
}
