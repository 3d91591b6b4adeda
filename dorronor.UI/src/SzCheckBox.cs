/*
 * A CheckBox that takes its font from FontMgr by FontType, OnForm by default, and translates its
 * Text through MsgMgr on assignment.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;



namespace dorronor.UI
{
    [ToolboxBitmap(typeof(CheckBox))]
    public class SzCheckBox : CheckBox
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;

        #endregion

        #region Variables

        /// <summary>
        /// Holds the default enum value until the constructor assigns OnForm through the property.
        /// </summary>
        protected FontMgr.FontType _fontType;

        #endregion

        #region Ctors

        public SzCheckBox()
            : base()
        {
            this.FontType = FontMgr.FontType.OnForm;
        }

        #endregion

        #region Properties

        /// <summary>
        /// FontType is left out of the designer code while it equals OnForm.
        /// </summary>
        [DefaultValue(_defFontType)]
        public virtual FontMgr.FontType FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                this.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Kept out of the property grid and the designer code, so the font always follows
        /// FontType.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Stores the translation of a known key. An unknown key is stored unchanged, and
                // null or empty is stored as an empty string.
                base.Text = MsgMgr.getMsg(value);
            }
        }

        #endregion
    }
}
