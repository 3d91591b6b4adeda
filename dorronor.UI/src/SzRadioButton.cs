/*
 * A RadioButton whose font comes from FontMgr by FontType, defaulting to OnForm rather than Data.
 * Its Text is passed through MsgMgr.getMsg on assignment. Setting FontType stores the type and
 * assigns base.Font, and Font is hidden from the designer so that FontType is what gets
 * serialized.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
    /// <summary>
    /// RadioButton mit dorronor-Underdogs
    /// </summary>
    [ToolboxBitmap(typeof(RadioButton))]
    public class SzRadioButton : RadioButton
    {
        private const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;

        /// <summary>
        /// No initializer: holds the enum's default value until the constructor sets OnForm.
        /// </summary>
        protected FontMgr.FontType _fontType;

        public SzRadioButton()
        {
            FontType = FontMgr.FontType.OnForm;
        }

        //Schriftartenverwaltung
        [DefaultValue(FontMgr.FontType.OnForm)]
        public virtual FontMgr.FontType FontType
        {
            get
            {
                return _fontType;
            }
            set
            {
                _fontType = value;
                // The fetched font replaces base.Font at once; it is not refreshed unless FontType
                // is set again.
                base.Font = FontMgr.getFont(_fontType);
            }
        }


        /// <summary>
        /// Hidden serialization keeps a fixed Font out of generated code.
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



        //Meldungsverwaltung
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Reading Text returns getMsg's result, not the assigned string, so assigning the
                // read value runs it through getMsg a second time.
                base.Text = MsgMgr.getMsg(value);
            }
        }


    }
}
