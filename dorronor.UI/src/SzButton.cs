/*
 * A Button that takes its font from FontMgr by FontType, Button by default, and translates its
 * Text through MsgMgr when the Text is assigned.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UI
{
    [ToolboxBitmap(typeof(Button))]
    public class SzButton : Button
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.Button;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType = FontMgr.FontType.Button;

        #endregion

        #region Ctors

        public SzButton()
            : base()
        {
            // Goes through the property setter, not the field, so the font is fetched and applied
            // at construction.
            this.FontType = FontMgr.FontType.Button;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The designer skips serializing FontType while it equals Button.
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
        /// Hidden and never serialized, so designer code cannot persist a fixed font that overrides
        /// the FontType choice.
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
                // The value is treated as a message key. A known key stores its translation, an
                // unknown key is stored as is, and null or empty becomes an empty string.
                base.Text = MsgMgr.getMsg(value);
            }
        }

        #endregion
    }
}
