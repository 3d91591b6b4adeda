/*
 * A ToolStripTextBox that takes its font from FontMgr by FontType, Menu by default, and translates
 * its tooltip text through MsgMgr.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UI
{
    [ToolboxBitmap(typeof(ToolStripTextBox))]
    public class SzToolStripTextBox : ToolStripTextBox
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;

        #endregion

        #region Ctors

        public SzToolStripTextBox()
            : base()
        {
            this.FontType = FontMgr.FontType.Menu;
        }

        /// <summary>
        /// Each constructor mirrors a base one and then applies the Menu font through the setter,
        /// so every creation path ends with the same font.
        /// </summary>
        public SzToolStripTextBox(Control c)
            : base(c)
        {
            this.FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripTextBox(string name)
            : base(name)
        {
            this.FontType = FontMgr.FontType.Menu;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The designer omits FontType while it equals Menu.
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
        /// Hidden from the designer and not serialized, so the font is always the one FontType
        /// selects.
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

        /// <summary>
        /// This hides the base ToolTipText rather than overriding it, so translation happens only
        /// when the property is set through a SzToolStripTextBox reference. An unknown key is kept
        /// unchanged.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                return base.ToolTipText;
            }
            set
            {
                base.ToolTipText = MsgMgr.getMsg(value);
            }
        }

        #endregion
    }
}
