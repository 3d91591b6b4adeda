/*
 * Combo box whose font comes from FontMgr for the chosen FontType, Data by default. Font is hidden
 * from the designer, so FontType is what gets saved, and assigning FontType replaces the font at
 * once.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ComboBox))]
	public class SzComboBox : ComboBox
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

		/* Construction
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzComboBox()
			: base()
		{
			// Applies the Data font at construction, since the field initializer alone sets no
			// font.
			FontType = FontMgr.FontType.Data;
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		[DefaultValue(FontMgr.FontType.Data)]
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
		/// Assigning Font directly still works in code but does not change FontType.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
	}
}
