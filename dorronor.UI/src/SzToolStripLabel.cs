/*
 * A ToolStripLabel whose font comes from FontMgr according to FontType, which is Menu unless
 * changed. Its Text and ToolTipText are passed through MsgMgr.getMsg before they are stored.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorronor.UI {
    [ToolboxBitmap(typeof(ToolStripLabel))]
    public class SzToolStripLabel : ToolStripLabel{

        private const FontMgr.FontType _defFontType = FontMgr.FontType.Menu;
        protected FontMgr.FontType _fontType = FontMgr.FontType.Menu;

        /// <summary>
        /// Each constructor sets FontType after the base constructor, so the label starts with
        /// FontMgr's Menu font.
        /// </summary>
        public SzToolStripLabel() : base() {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripLabel(Image image) : base(image) {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripLabel(string text) : base(text) {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripLabel(string text, Image image) : base(text, image) {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripLabel(string text, Image image, bool isLink, EventHandler onClick) : base(text, image, isLink, onClick) {
            FontType = FontMgr.FontType.Menu;
        }

        public SzToolStripLabel(string text, Image image, bool isLink, EventHandler onClick, string name) : base(text, image, isLink, onClick, name) {
            FontType = FontMgr.FontType.Menu;
        }

        /// <summary>
        /// With DefaultValue set to Menu, the designer does not write FontType when it is Menu.
        /// </summary>
        [DefaultValue(FontMgr.FontType.Menu)]
        public virtual FontMgr.FontType FontType {
            get { return _fontType; }
            set {
                _fontType = value;
                base.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Hidden from the designer and its serialization, so FontType is persisted instead of a
        /// concrete Font; assigning Font directly leaves _fontType unchanged.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font {
            get { return base.Font; } set { base.Font = value; }
        }

        public override string Text {
            get { return base.Text; }
            // The converted string is stored, so the getter returns the result of getMsg, not the
            // value passed in.
            set { base.Text = MsgMgr.getMsg(value); }
        }

        /// <summary>
        /// This hides the base property rather than overriding it, so a set through a ToolStripItem
        /// reference skips getMsg.
        /// </summary>
        new public string ToolTipText {
            get { return base.ToolTipText; }
            set { base.ToolTipText = MsgMgr.getMsg(value); }
        }
    }
}
