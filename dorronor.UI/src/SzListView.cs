/*
 * A ListView that takes its font from FontMgr by FontType, Data by default; its text is not
 * translated.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UI
{
    [ToolboxBitmap(typeof(ListView))]
    public class SzListView : ListView
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        #endregion

        #region Ctors

        public SzListView()
            : base()
        {

            // Uses the setter so the Data font is fetched and applied at construction.
            this.FontType = FontMgr.FontType.Data;
        }

        #endregion

        #region Properties

        /// <summary>
        /// FontType is serialized by the designer only when it differs from Data.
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
        /// Hidden from the designer and not serialized, so FontType alone decides the font.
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

        #endregion

    }
}
