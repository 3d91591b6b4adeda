using System;
using System.Collections.Generic;

namespace dorronor.UI
{
    /// <summary>
    /// Base for an application's font settings. Subclasses load fonts into _appFontDict, and the
    /// constructor pushes them into FontMgr.
    /// </summary>
    public abstract class AppFontMgrBase
    {

        #region Variables

        /// <summary>
        /// One slot per FontType value, so the dictionaries never need to grow.
        /// </summary>
        private static int _defCapacity = Enum.GetNames(typeof(FontMgr.FontType)).Length;


        protected Dictionary<FontMgr.FontType, System.Drawing.Font> _appFontDict = 
            new Dictionary<FontMgr.FontType, System.Drawing.Font>(_defCapacity);

        protected Dictionary<FontMgr.FontType, System.Drawing.Font> _appDefaultFontDict = 
            new Dictionary<FontMgr.FontType, System.Drawing.Font>(_defCapacity);

        #endregion

        #region Constructor

        /// <summary>
        /// The abstract and virtual methods run from this base constructor, before any field
        /// initialisers in the subclass body have taken effect.
        /// </summary>
        protected AppFontMgrBase()
        {
            // read from properties
            readFromProperties();

            // set default-fonts to dictionary
            setDefaultFonts();

            // after reading we set the new fonts
            fillFontMgr();
        }

        #endregion

        #region Reading and Saving (Init and Close)

        /// <summary>
        /// read the Font Properties
        /// </summary>
        abstract protected void readFromProperties();

        /// <summary>
        /// save the Font Properties
        /// </summary>
        abstract protected void saveToProperties();

        protected virtual void setDefaultFonts()
        {
        }

        /// <summary>
        /// Fills _appFontDict into the FontMgr 
        /// </summary>
        private void fillFontMgr()
        {
            // Only the types present in _appFontDict are pushed; the others keep whatever FontMgr
            // already holds.
            foreach (KeyValuePair<FontMgr.FontType, System.Drawing.Font> pair in _appFontDict)
            { 
                FontMgr.setFont(pair.Key, pair.Value); 
            }
        }

        #endregion

        #region update fonts

        /// <summary>
        /// Keys not already in _appFontDict are ignored. The new fonts are saved but not pushed
        /// into FontMgr here.
        /// </summary>
        public virtual void update(Dictionary<FontMgr.FontType, System.Drawing.Font> pNewFonts)
        {
            // check each pair for wrong keys and old fonts
            foreach (KeyValuePair<FontMgr.FontType, System.Drawing.Font> pair in pNewFonts)
            {
                // check the key
                if (_appFontDict.ContainsKey(pair.Key))
                {
                    // set the font
                    _appFontDict[pair.Key] = pair.Value;
                }
            }

            // save the changes
            saveToProperties();
        }

        #endregion

        #region Public Properties

        public Dictionary<FontMgr.FontType, System.Drawing.Font> Fonts 
        {
            // Returns a shallow copy, so editing the dictionary does not change the stored
            // settings, though the Font objects are shared.
            get { return new Dictionary<FontMgr.FontType, System.Drawing.Font>(_appFontDict); }
        }

        public Dictionary<FontMgr.FontType, System.Drawing.Font> DefaultFonts
        {
            get { return new Dictionary<FontMgr.FontType, System.Drawing.Font>(_appDefaultFontDict); }
        }

        #endregion
    }
}
