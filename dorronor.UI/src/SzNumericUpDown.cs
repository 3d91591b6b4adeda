/*
 * Numeric up-down whose font comes from FontMgr for the chosen FontType, Data by default. The Font
 * property is hidden from the designer, so only FontType is saved.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(NumericUpDown))]
	public class SzNumericUpDown : NumericUpDown
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

		/* Constructor
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzNumericUpDown()
			: base()
		{
			// The initializer sets only the field; this call loads the matching font.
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
				// Each assignment fetches the font again, even when the type is unchanged.
				base.Font = FontMgr.getFont(_fontType);
			}
		}
		
		/// <summary>
		/// Code may still assign Font directly, and FontType then no longer describes it.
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
