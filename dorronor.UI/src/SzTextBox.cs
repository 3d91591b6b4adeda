/*
 * A TextBox that takes its font from FontMgr by FontType and has two focus options, both off by
 * default. AutoSelect selects the whole text when the box is entered and on every click, and
 * AutoClear empties it when focus leaves. The FontType setter assigns FontMgr.getFont's result to
 * base.Font, the constructor applies Data, and Font is hidden from the designer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace dorronor.UI
{
    /// <summary>
    /// TextBox-Ableitung
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class SzTextBox : TextBox
    {

        private const FontMgr.FontType _defFontType = FontMgr.FontType.Data;
        private const bool _defAutoSelect = false;
        private const bool _defAutoClear = false;

        protected bool _autoSelect;
        /// <summary>
        /// Both flags are plain fields read directly by the overrides below, so toggling them takes
        /// effect at the next Enter, Click or Leave.
        /// </summary>
        protected bool _autoClear;
        protected FontMgr.FontType _fontType = FontMgr.FontType.Data;

        public SzTextBox() : base()
        {
            this.FontType = FontMgr.FontType.Data;
            _autoSelect = false;
            _autoClear = false;
        }

        //Schriftartenverwaltung
        [DefaultValue(FontMgr.FontType.Data)]
        public virtual FontMgr.FontType FontType
        {
            get
            {
                return _fontType;
            }
            set
            {
                _fontType = value;
                // A later direct Font assignment overrides this without updating _fontType.
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Keeps the designer from writing a fixed Font into generated code.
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

        [DefaultValue(false)]
        public bool AutoSelect
        {
            get { return _autoSelect; }
            set { _autoSelect = value; }
        }

        [DefaultValue(false)]
        public bool AutoClear
        {
            get { return _autoClear; }
            set { _autoClear = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            // Base runs first so Enter handlers run before the text is selected.
            base.OnEnter(e);

            if (_autoSelect)
            {
                this.SelectAll();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Selecting on every click, not only on the one that gives the box focus, leaves the
            // whole text selected after a mouse click.
            if (_autoSelect)
            {
                this.SelectAll();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // base.OnLeave raises Leave before Clear, so Leave handlers still see the text, while
            // Validating handlers, which run after Leave, see an empty box.
            base.OnLeave(e);

            if (_autoClear)
            {
                this.Clear();
            }
        }


    }
}
