using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorronor.UI
{
	/// <summary>
	/// This label visualize a SzIntervalMarkBase object in SzCalendarMappped
	/// </summary>
	[DesignTimeVisible(false)]
	public class SzMarkLabel : Label
	{
		/// <summary>
		/// Used through Color.FromName when the mark supplies no color.
		/// </summary>
		private const string _defMarkLabelColor = "Red";

		/// <summary>
		/// use DefMarkSize if SzIntervalMarkBase size is empty and _defMarkLabelColor if SzIntervalMarkBase color is empty
		/// </summary>
		internal SzMarkLabel(SzIntervalMarkBase data)
		{
			Text = string.Empty;  //empty cstring is crucial to have no errors
			// Turned off so the label keeps the mark's size instead of fitting its empty text.
			AutoSize = false;
			Tag = data;
			Size = data.MarkSize != Size.Empty ? data.MarkSize : DefMarkSize;
			BackColor = data.MarkColor != Color.Empty ? data.MarkColor : Color.FromName(_defMarkLabelColor);
			ContextMenuStrip = data.MarkContextMenu;
		}

		/// <summary>
		/// Access underlying data from Label
		/// </summary>
		public SzIntervalMarkBase Mark
		{
			// The cast relies on Tag still holding the mark set in the constructor.
			get { return (SzIntervalMarkBase)Tag; }
		}

		/// <summary>
		/// Default Mark Size if SzIntervalMarkBase.size doesn't deliver data (empty)
		/// </summary>
		public static Size DefMarkSize = new Size(2, 30);
	}

}
