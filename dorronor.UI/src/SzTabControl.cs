/*
 * A TabControl that takes its font from FontMgr by FontType, OnForm by default, and can select a
 * tab on right-click. OnMouseDown lets the base class handle the press first. Then, when
 * SelectWithRightMouse is on, it passes the event to the static SelectAtRightMouseDown.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;


namespace dorronor.UI
{
    [ToolboxBitmap(typeof(TabControl))]
    public class SzTabControl : TabControl
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.OnForm;
        const bool _defSelectWithRightMouse = false;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType;
        private bool _selectWithRightMouse;

        #endregion

        #region Ctors

        public SzTabControl()
            : base()
        {
            // The font is applied through the setter. Right-click selection starts off, matching
            // its DefaultValue.
            this.FontType = FontMgr.FontType.OnForm;
            this.SelectWithRightMouse = _defSelectWithRightMouse;
        }

        #endregion

        #region Properties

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

        [DefaultValue(_defSelectWithRightMouse),
        Description("Kennzeichen, ob das Selektieren einer TabPage auch mit der rechten Maus möglich ist.")]
        public bool SelectWithRightMouse
        {
            get { return _selectWithRightMouse; }
            set { _selectWithRightMouse = value; }
        }

        #endregion

        #region Public methods

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (SelectWithRightMouse)
                SelectAtRightMouseDown(this, e);
        }

        /// <summary>
        /// Static and taking an object sender, so it can also serve as the MouseDown handler of any
        /// other TabControl. It does nothing unless the sender is a TabControl and the right button
        /// was pressed.
        /// </summary>
        public static void SelectAtRightMouseDown(object sender, MouseEventArgs e)
        {
            /// convert sender to TabControl
            TabControl tabPgCtrl = sender as TabControl;

            // Each tab header rectangle is tested against the click point, which is in the same
            // control coordinates as GetTabRect. SelectedIndex is set only when it differs, so
            // right-clicking the current tab causes no selection change.
            if (tabPgCtrl == null) return;

            /// check for right mouse button
            if (e.Button != MouseButtons.Right) return;

            /// loop over all Tabe-pages
            for (int i = 0; i < tabPgCtrl.TabCount; i++)
            {
                /// check if mouse-down event occurs at current tab-page
                if (tabPgCtrl.GetTabRect(i).Contains(e.Location) && tabPgCtrl.SelectedIndex != i)
                    /// set current tab as selected one
                    tabPgCtrl.SelectedIndex = i;
            }
        }

        #endregion

    }
}
