/*
 * A CheckedListBox whose font is chosen by a FontMgr.FontType instead of a fixed Font. Setting
 * FontType stores the type and replaces base.Font with FontMgr.getFont's result, and the
 * constructor does this with Data. Font is hidden from the designer and the property grid, so
 * designer code sets FontType rather than a Font.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
    /// <summary>
    /// CheckedListBox mit dorronor-Underdogs
    /// </summary>
    [ToolboxBitmap(typeof(CheckedListBox))]
    public class SzCheckedListBox : CheckedListBox
    {
        private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        public SzCheckedListBox()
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
                // Setting Font directly in code afterwards leaves _fontType unchanged, so FontType
                // no longer describes the font shown.
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing a concrete Font into generated code.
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
