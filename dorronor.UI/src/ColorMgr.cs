/*
 * Keeps one Color for each ColorType value in a static array indexed by the enum's integer value.
 * The static constructor sizes the array from the enum's member count and fills every slot with
 * SystemColors.Control. getColor therefore returns that default until setColor replaces the slot,
 * and getDisplayString returns the Color's Name.
 */
using System;
using System.Drawing;

namespace dorronor.UI
{
    /// <summary>
    /// Statische Klasse zur Bereitstellung von Farben
    /// </summary>
    public static class ColorMgr
    {

        public enum ColorType
        {
            Color1, Color2, Color3, Color4, Color5, Color6,
            Color7, Color8, Color9, Color10,
            Color11, Color12, Color13, Color14, Color15,
            Color16, Color17, Color18, Color19,
            RecordingIntervalRectangle, MarkCurrentPosition, MarkUserDefined, FlightLogIntervalBackground,
            MarkList, MarkListAlt, MarkListLines
        };


        /// <summary>
        /// Indexed by (int)ColorType, which works because the enum declares no explicit values and
        /// so runs 0 to Count-1.
        /// </summary>
        private static Color[] _colors;


        static ColorMgr()
        {
            _colors = new Color[ColorMgr.Count];

            Color defColor = SystemColors.Control;
            foreach (ColorType element in Enum.GetValues(typeof(ColorType)))
            {
                int enumIndex = (int)element;
                _colors[enumIndex] = defColor;
            }

        }


        //Anzahl Colors
        public static int Count
        {
            get
            {
                // Recomputed by reflection on every call; with the 26 members declared above this
                // returns 26.
                return Enum.GetValues(typeof(ColorType)).Length;
            }
        }

        public static Color getColor(ColorType colorType)
        {
            // A value cast to ColorType outside 0..Count-1 throws IndexOutOfRangeException here
            // and in setColor.
            return _colors[(int)colorType];
        }

        public static void setColor(ColorType colorType, Color color)
        {
            _colors[(int)colorType] = color;
        }

        public static string getDisplayString(Color pColor)
        {
            return pColor.Name;
        }








    }
}
