using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace dorronor.Utils
{
    /// <summary>
    /// Helpers shared by all dorronor libraries: time spans, splitting of text lines, searches in
    /// sorted lists, units and the display of coordinates.
    /// </summary>
    public static class SzUtils
    {
        #region TimeSpan

        /// <summary>
        /// Cuts a time span down to whole seconds, e.g. 00:01:02.7 gives 00:01:02.
        /// </summary>
        public static TimeSpan TimeSpanFloor(TimeSpan pTimeSpan)
        {
            return TimeSpan.FromTicks(pTimeSpan.Ticks - pTimeSpan.Ticks % TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Rounds a time span up to whole seconds, e.g. 00:01:02.2 gives 00:01:03.
        /// </summary>
        public static TimeSpan TimeSpanCeiling(TimeSpan pTimeSpan)
        {
            TimeSpan res = TimeSpanFloor(pTimeSpan);
            if (res < pTimeSpan)
                res = res.Add(TimeSpan.FromSeconds(1));
            return res;
        }

        #endregion

        #region strings

        /// <summary>
        /// A line holding a tab is split at each tab and keeps its empty cells; any other line is
        /// split at runs of blanks, a "quoted" run staying one cell without its quotes.
        /// </summary>
        public static string[] SplitStringByTabOrSpace(string pLine)
        {
            if (pLine.Contains("\t"))
                return pLine.Split('\t');
            return SplitStringBySpaceQuoted(pLine);
        }

        /// <summary>
        /// Splits at runs of blanks; a run in double quotes is one cell, without the quotes.
        /// </summary>
        public static string[] SplitStringBySpaceQuoted(string pLine)
        {
            List<string> res = new List<string>();
            StringBuilder curr = new StringBuilder();
            bool inQuotes = false;
            bool hasCell = false;

            foreach (char c in pLine)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                    hasCell = true;
                }
                else if (!inQuotes && (c == ' ' || c == '\t'))
                {
                    if (hasCell)
                        res.Add(curr.ToString());
                    curr.Length = 0;
                    hasCell = false;
                }
                else
                {
                    curr.Append(c);
                    hasCell = true;
                }
            }
            if (hasCell)
                res.Add(curr.ToString());

            return res.ToArray();
        }

        public static string QuoteString(string pString)
        {
            return "\"" + pString + "\"";
        }

        public static bool String01ToBool(string pString)
        {
            if (pString == "1")
                return true;
            if (pString == "0")
                return false;
            throw new FormatException("\"" + pString + "\" is neither \"0\" nor \"1\"");
        }

        public static string BoolToString01(this bool pValue)
        {
            return pValue ? "1" : "0";
        }

        public static string toStr(this int pValue)
        {
            return pValue.ToString(CultureInfo.CurrentCulture);
        }

        #endregion

        #region sorted lists

        /// <summary>
        /// Index of the first item that compares equal to or greater than the key, or -1.
        /// </summary>
        public static int BinarySearchInList_Low<T>(List<T> pList, T pKey, IComparer<T> pComparer)
        {
            int i = firstNotLess(pList, pKey, pComparer);
            return i < pList.Count ? i : -1;
        }

        /// <summary>
        /// Index of the last item that compares equal to or less than the key, or -1.
        /// </summary>
        public static int BinarySearchInList_High<T>(List<T> pList, T pKey, IComparer<T> pComparer)
        {
            return firstGreater(pList, pKey, pComparer) - 1;
        }

        /// <summary>
        /// As BinarySearchInList_Low, counting only the items of type TMatch.
        /// </summary>
        public static int BinarySearchInList_Low<T, TMatch>(List<T> pList, TMatch pKey, IComparer<T> pComparer) where TMatch : T
        {
            for (int i = firstNotLess(pList, pKey, pComparer); i < pList.Count; ++i)
            {
                if (pList[i] is TMatch)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// As BinarySearchInList_High, counting only the items of type TMatch.
        /// </summary>
        public static int BinarySearchInList_High<T, TMatch>(List<T> pList, TMatch pKey, IComparer<T> pComparer) where TMatch : T
        {
            for (int i = firstGreater(pList, pKey, pComparer) - 1; i >= 0; --i)
            {
                if (pList[i] is TMatch)
                    return i;
            }
            return -1;
        }

        private static int firstNotLess<T>(List<T> pList, T pKey, IComparer<T> pComparer)
        {
            int lo = 0, hi = pList.Count;
            while (lo < hi)
            {
                int mid = lo + (hi - lo) / 2;
                if (pComparer.Compare(pList[mid], pKey) < 0)
                    lo = mid + 1;
                else
                    hi = mid;
            }
            return lo;
        }

        private static int firstGreater<T>(List<T> pList, T pKey, IComparer<T> pComparer)
        {
            int lo = 0, hi = pList.Count;
            while (lo < hi)
            {
                int mid = lo + (hi - lo) / 2;
                if (pComparer.Compare(pList[mid], pKey) <= 0)
                    lo = mid + 1;
                else
                    hi = mid;
            }
            return lo;
        }

        #endregion

        #region objects

        /// <summary>
        /// Throws when the object is not of the expected type (or a type derived from it).
        /// </summary>
        public static void checkParameterType(string pContext, object pObject, Type pExpected)
        {
            if (pObject == null || !pExpected.IsInstanceOfType(pObject))
                throw new ArgumentException(pContext + ": parameter of type "
                    + (pObject == null ? "null" : pObject.GetType().ToString())
                    + " instead of " + pExpected);
        }

        /// <summary>
        /// True when both objects are of the same type and every public property that carries the
        /// given attribute (e.g. CategoryAttribute.Data) has equal values.
        /// </summary>
        public static bool PropertiesEqual(object pObj1, object pObj2, Attribute pAttribute)
        {
            if (pObj1 == null || pObj2 == null)
                return ReferenceEquals(pObj1, pObj2);
            if (pObj1.GetType() != pObj2.GetType())
                return false;

            foreach (PropertyInfo pi in pObj1.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (pi.GetIndexParameters().Length != 0
                    || Array.IndexOf(pi.GetCustomAttributes(pAttribute.GetType(), true), pAttribute) < 0)
                    continue;
                if (!Equals(pi.GetValue(pObj1, null), pi.GetValue(pObj2, null)))
                    return false;
            }
            return true;
        }

        #endregion

        #region numbers and units

        public static double RoundDoubleWithDecimals(double pValue, int pDecimals)
        {
            return Math.Round(pValue, pDecimals);
        }

        public static double feetToMeters(this double pFeet)
        {
            return pFeet * 0.3048;
        }

        public static double metersToFeet(this double pMeters)
        {
            return pMeters / 0.3048;
        }

        #endregion

        #region latitude and longitude

        public static string latFltToStrDegMin(double pLat)
        {
            return degMin(pLat, pLat < 0 ? 'S' : 'N', 2);
        }

        public static string latFltToStrDegMinSec(double pLat)
        {
            return degMinSec(pLat, pLat < 0 ? 'S' : 'N', 2);
        }

        public static string lonFltToStrDegMin(double pLon)
        {
            return degMin(pLon, pLon < 0 ? 'W' : 'E', 3);
        }

        public static string lonFltToStrDegMinSec(double pLon)
        {
            return degMinSec(pLon, pLon < 0 ? 'W' : 'E', 3);
        }

        private static string degMin(double pDegrees, char pHemisphere, int pDegDigits)
        {
            // minutes are rounded first, so 59.9999 minutes become the next whole degree
            double minTotal = Math.Round(Math.Abs(pDegrees) * 60.0, 4);
            int deg = (int)(minTotal / 60.0);
            double min = minTotal - deg * 60.0;
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}° {2:00.0000}'",
                pHemisphere, deg.ToString(new string('0', pDegDigits)), min);
        }

        private static string degMinSec(double pDegrees, char pHemisphere, int pDegDigits)
        {
            double secTotal = Math.Round(Math.Abs(pDegrees) * 3600.0, 2);
            int deg = (int)(secTotal / 3600.0);
            int min = (int)((secTotal - deg * 3600.0) / 60.0);
            double sec = secTotal - deg * 3600.0 - min * 60.0;
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}° {2:00}' {3:00.00}\"",
                pHemisphere, deg.ToString(new string('0', pDegDigits)), min, sec);
        }

        #endregion
    }
}
