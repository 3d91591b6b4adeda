using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace dorronor.UI
{
	/// <summary>
	/// Masked input box using the shared data font instead of the menu font.
	/// </summary>
	[ToolboxBitmap(typeof(MaskedTextBox))]
	public class SzMaskedTextBox : System.Windows.Forms.MaskedTextBox
	{
		const FontMgr.FontType _defFontType = FontMgr.FontType.Data;
		protected FontMgr.FontType _fontType = FontMgr.FontType.Data;
		#region Constructor
		public SzMaskedTextBox()
			: base()
		{
			// Going through the property applies the data font in every constructor.
			this.FontType = FontMgr.FontType.Data;
		}
		public SzMaskedTextBox(System.ComponentModel.MaskedTextProvider maskedTextProvider)
			: base(maskedTextProvider)
		{
			this.FontType = FontMgr.FontType.Data;
		}
		public SzMaskedTextBox(string mask)
			: base(mask)
		{
			this.FontType = FontMgr.FontType.Data;
		}
		#endregion constructor
		#region FontType
		/// <summary>
		/// Gets or sets the Font of the text displayed by the control, according its type.
		/// </summary>
		/// <value>The Font type to use to display text on the control.</value>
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
		/// Kept out of the property grid and serialization so only FontType decides the font.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion FontTyp
	}
}
