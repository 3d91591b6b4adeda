/*
 * A ListBox whose font comes from FontMgr through a FontType property. Setting FontType stores the
 * type and assigns FontMgr.getFont's result to base.Font, and the constructor applies Data. Font
 * is hidden from the designer and the property grid, so a form picks a FontType instead.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
    /// <summary>
    /// Listbox mit dorronor-Underdogs
    /// </summary>
    [ToolboxBitmap(typeof(ListBox))]
    public class SzListBox : ListBox
    {
        private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        public SzListBox()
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
                // The font changes only when FontType is set; a direct Font assignment later
                // leaves _fontType unchanged.
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Keeps the designer from serializing a concrete Font.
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
