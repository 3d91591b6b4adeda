/*
 * Wraps a language key, such as a message file name without its extension, and gives it a readable
 * display name. It also gives value equality, so instances with the same key compare equal in
 * lists, combo boxes and dictionaries.
 */
using System;

using System.Globalization;
using System.Windows.Forms;

namespace dorronor.UI
{
    public class MsgLanguage
    {
        String _language;

        public MsgLanguage(String pLang)
        {
            _language = pLang;
        }

        public String languageKey
        {
            get { return _language; }
        }

        public String languageDisplayName
        {
            get
            {
                // CultureInfo throws for a null key or an unknown culture name; the raw key is
                // then shown instead, so a key "custom" displays as "custom".
                try
                {
                    CultureInfo ci = new CultureInfo(_language);
                    return ci.NativeName;
                }
                catch
                {
                    return _language;
                }
            }
        }

        #region Overriden & overloaded & operators, ==, !=

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is MsgLanguage))
                return false;

            // Compares keys with ordinal, case-sensitive string equality; two null keys are equal.
            return string.Equals(_language, ((MsgLanguage)obj)._language);
        }

        public static bool operator !=(MsgLanguage a, MsgLanguage b)
        {
            return (!(a == b));
        }

        public static bool operator ==(MsgLanguage a, MsgLanguage b)
        {
            // A null left side is handled here so Equals is never called on null; null equals only
            // null.
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return (a.Equals(b));
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, with null mapped to 0, so equal instances
            // hash alike.
            return _language == null ? 0 : _language.GetHashCode();
        }

        #endregion
    }
}
