/*
 * Menu item whose font follows a FontMgr font category and whose Text and ToolTipText hold what
 * MsgMgr.getMsg returns. Each constructor forwards to the base and then sets FontType to Menu. The
 * field's starting value alone would load no font, so that setter call is what applies one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ToolStripMenuItem))]
	public class SzToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem
	{
		const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;
		protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;
		#region Constructor
		public SzToolStripMenuItem()
			: base()
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(Image image)
			: base(image)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text)
			: base(text)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text, Image image)
			: base(text, image)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text, Image image, EventHandler onClick)
			: base(text, image, onClick)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text, Image image, params ToolStripItem[] dropDownItems)
			: base(text, image, dropDownItems)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text, Image image, EventHandler onClick, Keys shortcutKeys)
			: base(text, image, onClick, shortcutKeys)
		{
			this.FontType = FontMgr.FontType.Menu;
		}
		public SzToolStripMenuItem(string text, Image image, EventHandler onClick, string name)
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
			// Stores the category and at once replaces the base font, so the two agree until Font
			// is set directly.
			set
			{
				_fontType = value;
				base.Font = FontMgr.getFont(_fontType);
			}
		}
		/// <summary>
		/// Hidden from the designer and not serialized, so designer code keeps only FontType. A
		/// Font set in code is not reflected in FontType.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion FontTyp
		public override string Text
		{
			get { return base.Text; }
			// The getter returns the getMsg result, so assigning Text to itself sends it through
			// getMsg a second time.
			set { base.Text = MsgMgr.getMsg(value); }
		}
		/// <summary>
		/// Hides the non-virtual base property, so only references typed as SzToolStripMenuItem
		/// route through getMsg.
		/// </summary>
		public string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = MsgMgr.getMsg(value); }
		}

	}
}
