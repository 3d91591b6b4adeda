/*
 * A DateTimePicker that takes its font from FontMgr by FontType. The FontType setter stores the
 * type and assigns FontMgr.getFont's result to base.Font, and the constructor runs it with Data.
 * Font is removed from the property grid and designer serialization, so forms choose a FontType
 * instead.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
    /// <summary>
    /// DateTimePicker mit dorronor-Underdogs
    /// </summary>
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class SzDateTimePicker : DateTimePicker
    {
        private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        public SzDateTimePicker()
        {
            this.FontType = FontMgr.FontType.Data;
        }

        //Schriftartenverwaltung
        [DefaultValue(FontMgr.FontType.Data)]
        public virtual FontMgr.FontType FontType
        {
            get
            {
                return _fontType;
            }
            set
            {
                _fontType = value;
                // The font is fetched once here and is not looked up again unless FontType is set
                // again.
                base.Font = FontMgr.getFont(_fontType);
            }
        }


        /// <summary>
        /// Hidden serialization keeps generated code from setting a fixed Font over the FontType
        /// choice.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }


    
    }
}
