/*
 * Group box whose font comes from FontMgr for the chosen FontType, OnForm by default, and whose
 * caption passes through MsgMgr.getMsg.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(GroupBox))]
	public class SzGroupBox : GroupBox
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		protected FontMgr.FontType _fontType;

		/* Construction
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzGroupBox()
			: base()
		{
			// _fontType has no initializer, so this assignment sets both the field and the font.
			FontType = FontMgr.FontType.OnForm;
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		[DefaultValue(FontMgr.FontType.OnForm)]
		public virtual FontMgr.FontType FontType
		{
			get { return _fontType; }
			set
			{
				_fontType = value;
				base.Font = FontMgr.getFont(_fontType);
			}
		}

		/// <summary>
		/// Hidden so that the designer saves FontType rather than a font.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		public override string Text
		{
			get { return base.Text; }
			// The resolved text is what gets stored, so reading Text and assigning it back passes
			// the already resolved text through getMsg again.
			set { base.Text = MsgMgr.getMsg(value); }
		}
	}
}
