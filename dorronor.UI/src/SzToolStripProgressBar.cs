/*
 * Tool strip progress bar whose ToolTipText stores MsgMgr.getMsg's result when reached through
 * this type; its constructors only forward to the base.
 */
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ToolStripProgressBar))]
	public class SzToolStripProgressBar : System.Windows.Forms.ToolStripProgressBar
	{
		#region Constructor
		public SzToolStripProgressBar()
			: base()
		{
		}
		public SzToolStripProgressBar(string name)
			: base(name)
		{
		}
		#endregion constructor
		public string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = MsgMgr.getMsg(value); }
		}
	}
}
