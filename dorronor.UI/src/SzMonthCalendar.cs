/*
 * A MonthCalendar that takes its font from FontMgr by FontType, Data by default, without any text
 * translation.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;


namespace dorronor.UI
{
    [ToolboxBitmap(typeof(MonthCalendar))]
    public class SzMonthCalendar : MonthCalendar
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.Data;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        #endregion

        #region Ctors

        public SzMonthCalendar()
        {
            // Assigned through the setter so the Data font is applied right away.
            this.FontType = FontMgr.FontType.Data;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The designer writes FontType only when it is not Data.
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
        /// Not serialized or shown in the designer, leaving FontType as the only source of the
        /// font.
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
