using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;


namespace dorronor.UI
{
    /// <summary>
    /// Static class MsgMgr loads a xml file.
    /// It contains all strings for one language in a Dictionary t<String,String>.
    /// Call  getMsg(pKey) to get a string value inside Dictionary.
    /// DirectoryName indicates the path where all xml-files are stored.
    /// </summary>
    public static class MsgMgr
    {
        #region Constants

        /// <summary>
        /// Each language file is named after its key, for example "de" becomes "de.xml".
        /// </summary>
        const String Extension          = ".xml";

        const String tag_xmlPhrase      = "phrase";
        const String tag_xmlId          = "id";

        #endregion


        #region Static variables
        static String _path;
        static String _currLang;
        #endregion

        #region static properties

        public static string DefaultPath
        {
            get 
            {
                return Path.Combine(Application.StartupPath, "Messages");
            }
        }

        public static string DirectoryName
        {
            get
            {
                // Until a directory is set, the "Messages" folder next to the executable is used.
                if (_path != null)
                    return _path;
                return DefaultPath; 
            }
            set
            {
                if (!Directory.Exists(value))    //  if path doesn't exist, throw exception
                {
                    /// get the message-string for DirectoryNotFoundException
                    Exception ex = new DirectoryNotFoundException();
                    // The default message of the exception is reused so the text stays in the
                    // framework language, with the path added to it.
                    throw new DirectoryNotFoundException(
                        ex.Message+" \"" + value + "\"");
                }
                _path = value;
            }
        }

        public static string FullFileName
        {
            get
            {
                // Stays null until a language has been loaded or attempted.
                if (_currLang != null)
                    return Path.Combine(DirectoryName, FileName);
                return null;
            }
        }

        static String FileName
        {
            get 
            { 
                if (_currLang != null)
                    return Path.ChangeExtension(_currLang, Extension);
                return null;
            }
        }

        /// <summary>
        /// Returns the current loaded language in memory.
        /// </summary>
        public static string currLang
        {
            get { return _currLang; }
        }

        /// <summary>
        /// Returns the current language as instance of the class MsgLanguage.
        /// </summary>
        public static MsgLanguage currMsgLanguage
        {
            // A new wrapper is created on every call, so compare the results with == or Equals,
            // which compare the key.
            get { return new MsgLanguage(_currLang); }
        }

        public static MsgLanguage[] AvailableLanguages
        {
            get
            {
                List<MsgLanguage> msgLangs = new List<MsgLanguage>();

                // A missing or unreadable directory gives an empty array rather than an exception.
                try
                {
                    foreach (String fn in Directory.GetFiles(DirectoryName, "*" + Extension))
                    {
                        msgLangs.Add(new MsgLanguage(Path.GetFileNameWithoutExtension(fn)));
                    }
                }
                catch
                {
                }

                MsgLanguage[] arrMsgLang = new MsgLanguage[msgLangs.Count];
                msgLangs.CopyTo(arrMsgLang);

                return arrMsgLang;
            }
        }

        #endregion

        #region Load (from file)

        /// <summary>
        /// Load the file with language-messages
        /// </summary>
        public static void load(String language)
        {
            String oldLang = _currLang;

            // The language is set before reading because FullFileName is built from it.
            _currLang = language;

            Dictionary<String, String> dict = new Dictionary<String, String>();

            XmlReaderSettings rs = new XmlReaderSettings();
            rs.IgnoreComments = true;
            rs.IgnoreWhitespace = true;

            XmlReader sr = null;

            try
            {
                sr = XmlReader.Create(FullFileName, rs);
                
                while (sr.Read())
                {
                    if (sr.NodeType == XmlNodeType.Element)
                    {
                        if (sr.Name == tag_xmlPhrase)
                        {
                            String id = sr[tag_xmlId];
                            String msg = sr.ReadString();
                            // Phrases with no id or an empty id are skipped. A repeated id keeps
                            // the last value.
                            if (id != null && id != String.Empty)
                                dict[id] = msg;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                /// restore old language
                _currLang = oldLang;

                /// !! Pass the exception !!
                throw e;
            }
            finally
            {
                /// close reader -> file-locks will be free
                if (sr != null)
                    sr.Close();
            }

            // The map is replaced only after the whole file has been read, so a failed load leaves
            // the previous messages in place.
            _msgMap = dict;
        }

        /// <summary>
        /// Add a new message manually.
        /// This should usually be the exception.
        /// This is necessary if a communication with another dll is made.
        /// If an exception is thrown in another dll, the received String is empty.
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pMsgText"></param>
        public static void addMsgManually(String pKey, String pMsgText)
        {
            // Dictionary.Add throws if the key already exists, and a later load() replaces the
            // whole map, dropping these entries.
            _msgMap.Add(pKey, pMsgText);
        }

        #endregion

        #region getMsg

        static Dictionary<String, String> _msgMap = new Dictionary<string, string>();

        /// <summary>
        /// Returns the message with the given key as String, if the language and needed file are loaded
        /// </summary>
        /// <param name="msgKey">key for the String, stored in a file xx_YY.xml</param>
        /// <returns>message as string</returns>
        public static String getMsg(String msgKey, params Object[] args)
        {
            String msg;
            // An unknown key is returned unchanged, so untranslated captions show the key itself.
            String msgRes = msgKey;

            try
            {
                if (String.IsNullOrEmpty(msgKey))
                    msgRes = String.Empty;
                else if (_msgMap.TryGetValue(msgKey, out msg))
                {
                    msgRes = msg;
                    // If formatting throws, the catch below keeps the raw message that was already
                    // assigned.
                    if (args != null && args.Length > 0)
                        msgRes = String.Format(msg, args);
                }
            }
            catch
            {
            }

            return msgRes;
        }

        #endregion



    }
}
