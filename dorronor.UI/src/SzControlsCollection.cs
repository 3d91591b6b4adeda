/*
 * Two WinForms controls whose font is picked through a FontType value instead of being set
 * directly: the FontType setter stores the value and assigns base.Font whatever FontMgr.getFont
 * returns for it. Each constructor assigns FontType, so that font is in place as soon as the
 * control exists. Font is hidden from the property browser and from designer serialization, so the
 * font stays tied to FontType. The text setters pass the value through MsgMgr.getMsg before
 * storing it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.UI
{
    [ToolboxBitmap(typeof(LinkLabel))]
    public class SzLinkLabel : LinkLabel
    {
        public SzLinkLabel()
        {
            // _fontType has no initializer here, so this assignment is what applies the OnForm
            // font; without it the field would hold the enum's default and base.Font would stay
            // the LinkLabel default.
            FontType = FontMgr.FontType.OnForm;
        }

        private const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;
        protected FontMgr.FontType _fontType;
        /// <summary>
        /// Matches the constructor's value, so the designer treats OnForm as unchanged and writes
        /// no FontType assignment for it.
        /// </summary>
        [System.ComponentModel.DefaultValue(FontMgr.FontType.OnForm)]
        public virtual FontMgr.FontType FontType { 
            get { return _fontType; }
            set
            {
                _fontType = value;
                // Every assignment fetches the font again, even when the type is unchanged.
                base.Font = FontMgr.getFont(_fontType);
            }
        }                

        /// Unterdrückt die Font-Property
        /// Browsable ist gesetzt - damit wird sie im Property-Browser NICHT angezeigt!
        [System.ComponentModel.Browsable(false)]
        //Serializationsoptionen auf hide setzen damit die Font-Property im Property-Browser nicht reaktiviert wird
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]   
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            // The getter returns the converted result, so reading Text back can differ from the
            // string just assigned.
            set { base.Text = MsgMgr.getMsg(value); }
        }

    }

    [ToolboxBitmap(typeof(ToolStripComboBox))]
    public class SzToolStripComboBox : ToolStripComboBox
    {
        public SzToolStripComboBox()
        {
            FontType = FontMgr.FontType.Data;
        }

        public SzToolStripComboBox(Control c)
            : base(c)
        {
            FontType = FontMgr.FontType.Data;
        }

        public SzToolStripComboBox(string name)
            : base(name)
        {
            FontType = FontMgr.FontType.Data;
        }

        private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;
        /// <summary>
        /// Unlike the link label, the field is initialized here and also set again by each
        /// constructor.
        /// </summary>
        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;
        [System.ComponentModel.DefaultValue(FontMgr.FontType.Data)]
        public virtual FontMgr.FontType FontType { 
            get { return _fontType; }
            set
            {
                _fontType = value;
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// Unterdrückt die Font-Property
        /// Browsable ist gesetzt - damit wird sie im Property-Browser NICHT angezeigt!
        [System.ComponentModel.Browsable(false)]
        //Serializationsoptionen auf hide setzen damit die Font-Property im Property-Browser nicht reaktiviert wird
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]   
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// Declared with new rather than override, so only calls made through an
        /// SzToolStripComboBox reference go through MsgMgr.getMsg; through a ToolStripItem
        /// reference the base setter stores the raw string.
        /// </summary>
        public new string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = MsgMgr.getMsg(value); }
        }
    }
}
