/*
 * Holds an application's color table keyed by ColorMgr.ColorType, plus a second table of defaults,
 * and copies the color table into ColorMgr once, at construction. A subclass loads the table in
 * readFromProperties, may fill the defaults in setDefaultColors, and persists the table in
 * saveToProperties, which update calls after merging. Callers only ever get copies of either
 * table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace dorronor.UI
{
	public abstract class AppColorMgrBase
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private static int _defCapacity = Enum.GetNames(typeof(ColorMgr.ColorType)).Length;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		protected Dictionary<ColorMgr.ColorType, Color> _appColorDict		 = new Dictionary<ColorMgr.ColorType, Color>(_defCapacity);
		protected Dictionary<ColorMgr.ColorType, Color> _appDefaultColorDict = new Dictionary<ColorMgr.ColorType, Color>(_defCapacity);

		/* Constructor
		 * ------------------------------------------------------------------------------------------------------------ */
		protected AppColorMgrBase()
		{
			// These overrides run before any derived constructor body, so they can rely only on
			// the derived class's field initializers. Reading comes first so that fillColorMgr
			// sees the loaded colors.
			readFromProperties();
			setDefaultColors();
			fillColorMgr();
		}
		
		protected abstract void readFromProperties();
        protected abstract void saveToProperties();

		protected virtual void setDefaultColors()
		{
		}

		private void fillColorMgr()
		{
			// All colors
			// -------------------------------------------------
			foreach (var kvp in _appColorDict)
			{
				ColorMgr.setColor(kvp.Key, kvp.Value);
			}
		}

		/* Methods
		 * ------------------------------------------------------------------------------------------------------------ */
		public virtual void update(Dictionary<ColorMgr.ColorType, Color> pNewColors)
		{
			foreach (var kvp in pNewColors)
			{
				// Only types already in the table change. For example, a new-color map holding a
				// type the subclass never loaded leaves that type out.
				if (_appColorDict.ContainsKey(kvp.Key))
				{
					_appColorDict[kvp.Key] = kvp.Value;
				}
			}

			saveToProperties();
		}
		
		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		public Dictionary<ColorMgr.ColorType, Color> Colors
		{
			get { return new Dictionary<ColorMgr.ColorType, Color>(_appColorDict); }
		}

		public Dictionary<ColorMgr.ColorType, Color> DefaultColors
		{
			get { return new Dictionary<ColorMgr.ColorType, Color>(_appDefaultColorDict); }
		}
	}
}
