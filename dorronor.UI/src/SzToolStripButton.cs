/*
 * Tool strip button whose font comes from FontMgr for a FontType, Menu by default, and whose Text
 * and ToolTipText pass through MsgMgr.getMsg before they are stored. Each constructor runs the
 * base constructor first and then sets FontType, so the menu font replaces whatever the base
 * chose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ToolStripButton))]
	public class SzToolStripButton : ToolStripButton
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;

		/* Construction
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzToolStripButton()
			: base()
		{
			FontType = FontMgr.FontType.Menu;
		}

		public SzToolStripButton(Image image)
			: base(image)
		{
			FontType = FontMgr.FontType.Menu;
		}
		
		public SzToolStripButton(string text)
			: base(text)
		{
			FontType = FontMgr.FontType.Menu;
		}

		public SzToolStripButton(string text, Image image)
			: base(text, image)
		{
			FontType = FontMgr.FontType.Menu;
		}

		public SzToolStripButton(string text, Image image, EventHandler onClick)
			: base(text, image, onClick)
		{
			FontType = FontMgr.FontType.Menu;
		}

		public SzToolStripButton(string text, Image image, EventHandler onClick, string name)
			: base(text, image, onClick, name)
		{
			FontType = FontMgr.FontType.Menu;
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		[DefaultValue(FontMgr.FontType.Menu)]
        public virtual FontMgr.FontType FontType
		{
			get { return _fontType; }
			set
			{
				_fontType = value;
				// Setting FontType always reloads the font from FontMgr.
				base.Font = FontMgr.getFont(_fontType);
			}
		}

		/// <summary>
		/// Hidden from the designer, so FontType is what gets saved.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		public override string Text
		{
			get { return base.Text; }
			// The stored text is the resolved one, so reading Text and assigning it back runs it
			// through getMsg again.
			set { base.Text = MsgMgr.getMsg(value); }
		}


		/// <summary>
		/// ToolTipText hides rather than overrides, so assignments made through a ToolStripItem
		/// reference skip getMsg.
		/// </summary>
		public new string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = MsgMgr.getMsg(value); }
		}
	}
}
