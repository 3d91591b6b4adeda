/*
 * A Label that takes its font from FontMgr by FontType, OnForm by default, and passes assigned
 * Text through MsgMgr for translation.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UI
{
    [ToolboxBitmap(typeof(Label))]
    public class SzLabel : Label
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;

        #endregion

        #region Variables

        /// <summary>
        /// Has the enum's default value until the constructor assigns OnForm through the property.
        /// </summary>
        protected FontMgr.FontType _fontType;

        #endregion

        #region Ctors

        public SzLabel()
            : base()
        {
            this.FontType = FontMgr.FontType.OnForm;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Left out of generated designer code while the value is OnForm.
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
        /// Not shown or serialized by the designer, so the font is always set from FontType.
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
                // A known message key is replaced by its translation. Other text is kept
                // unchanged, and null or empty yields an empty string.
                base.Text = MsgMgr.getMsg(value);
            }
        }

        #endregion
    }
}
