/*
 * A ToolStripDropDownButton subclass that follows the same FontType pattern as the other Sz
 * controls, with Menu as its font type. Every constructor forwards to the matching base overload
 * and then sets FontType to Menu, so the base constructor runs first and the Menu font is applied
 * afterwards. Text is overridden, so assignments through any reference pass through MsgMgr.getMsg.
 * ToolTipText is only hidden with new, so that conversion happens only when the caller's reference
 * is typed as SzToolStripDropDownButton. Font is kept out of the property browser and designer
 * code so that FontType decides the font.
 */
using System;
using System.Windows.Forms;

namespace dorronor.UI
{
    [System.Drawing.ToolboxBitmap(typeof(ToolStripDropDownButton))]
    public class SzToolStripDropDownButton : ToolStripDropDownButton
    {
        public SzToolStripDropDownButton()
        {
            // Assigning through the property, not the field, is what applies the font; setting
            // _fontType alone would leave base.Font unchanged.
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripDropDownButton(System.Drawing.Image image)
            : base(image)
        {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripDropDownButton(string text)
            : base(text)
        {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripDropDownButton(string text, 
                                         System.Drawing.Image image)
            : base(text, image)
        {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripDropDownButton(string text, 
                                         System.Drawing.Image image, 
                                         EventHandler onClick)
            : base(text, image, onClick)
        {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripDropDownButton(string text, 
                                         System.Drawing.Image image, 
                                         EventHandler onClick, 
                                         string name)
            : base(text, image, onClick, name)
        {
            FontType = FontMgr.FontType.Menu;
        }

        /// <summary>
        /// The drop-down items are handed to the base unchanged; only this button's own FontType is
        /// set here.
        /// </summary>
        public SzToolStripDropDownButton(string text, 
                                         System.Drawing.Image image, 
                                         params ToolStripItem[] dropDownItems)
            : base(text, image, dropDownItems)
        {
            FontType = FontMgr.FontType.Menu;
        }


        private const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;
        protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;
        /// <summary>
        /// Must agree with the value the constructors assign, or the designer would serialize Menu
        /// as a change from the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(FontMgr.FontType.Menu)]
        public virtual FontMgr.FontType FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                // base.Font is used so the hidden Font override is bypassed and the designer never
                // sees the assignment as a user setting.
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// Unterdrückt die Font-Property
        /// Browsable ist gesetzt - damit wird sie im Property-Browser NICHT angezeigt!
        [System.ComponentModel.Browsable(false)]
        //Serializationsoptionen auf hide setzen damit die Font-Property im Property-Browser nicht reaktiviert wird
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]   
        public override System.Drawing.Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            // Applies to the text given at any later assignment, whether through this type or
            // through a ToolStripItem reference, because this is a real override.
            set { base.Text = MsgMgr.getMsg(value); }
        }

        /// <summary>
        /// Hidden with new: a caller holding a ToolStripItem reference sets the base ToolTipText
        /// directly and skips MsgMgr.getMsg.
        /// </summary>
        public new string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = MsgMgr.getMsg(value); }
        }
    } 
}
