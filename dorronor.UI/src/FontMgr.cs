/*
 * Keeps one process-wide table of fonts indexed by FontType. The static constructor fills it with
 * the system default font for the first nine types and a monospace font of the same size for the
 * four Fixed types. Callers then read and replace entries by type through getFont and setFont, and
 * getDisplayString gives a font's converter text.
 */
using System;
using System.Windows.Forms;

namespace dorronor.UI {
    public static class FontMgr {
        /// <summary>
        /// Its nine members take the values 0 to 8, matching the FontType slots OnForm through
        /// Variable4.
        /// </summary>
        private enum FontTypeVariable { VarGeneral1, VarGeneral2, VarGeneral3, VarGeneral4, VarGeneral5, Variable1, Variable2, Variable3, Variable4, };
        /// <summary>
        /// Starting at the FontType Fixed1 value makes these members 9 to 12, so IsFixedType and
        /// the constructor line up with FontType.
        /// </summary>
        private enum FontTypeFixed { Fixed1 = (int) FontType.Fixed1, Fixed2, Fixed3, Fixed4, };
        public enum FontType { OnForm, Data, Grid, Button, Menu, Variable1, Variable2, Variable3, Variable4, Fixed1, Fixed2, Fixed3, Fixed4, };

        static System.Drawing.Font[] _fonts;

        public static bool IsFixedType(FontType ft) {
            return Enum.IsDefined(typeof(FontTypeFixed), (int) ft);
        }

        static FontMgr() {
            _fonts = new System.Drawing.Font[FontMgr.Count];

            System.Drawing.Font pDefault = System.Drawing.SystemFonts.DefaultFont;
            foreach (FontTypeVariable ft in Enum.GetValues(typeof(FontTypeVariable))) {
                int i = (int) ft;
                // Every non-fixed slot holds the same Font object.
                _fonts[i] = pDefault;
            }

            System.Drawing.Font pDefaultFixed;
            // If the monospace font cannot be created, the fixed slots fall back to the default
            // font.
            try {
                pDefaultFixed = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, pDefault.Size);
            } catch {
                pDefaultFixed = pDefault;
            }

            foreach (FontTypeFixed ft in Enum.GetValues(typeof(FontTypeFixed))) {
                int i = (int) ft;
                _fonts[i] = pDefaultFixed;
            }
        }

        public static int Count {
            // This is 13, and it sizes the table in the static constructor.
            get { return Enum.GetValues(typeof(FontType)).Length; }
        }

        /// <summary>
        /// Returns the font for a font type
        /// </summary>
        public static System.Drawing.Font getFont(FontType fontType) {
            // A value outside the FontType range throws IndexOutOfRangeException.
            return _fonts[(int) fontType];
        }

        public static void setFont(FontType fontType, System.Drawing.Font font) {
            // The font is not checked, so a null stored here is what getFont later returns.
            _fonts[(int) fontType] = font;
        }


        public static string getDisplayString(System.Drawing.Font pFont) {
            if (pFont == null) return string.Empty;
            return System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(pFont);
        }
    } // end FontMgr class
}
