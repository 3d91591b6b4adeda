using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorronor.UI
{
	/// <summary>
	/// Tooltip component whose captions and title are translated when set.
	/// </summary>
	[ToolboxBitmap(typeof(ToolTip))]
	public class SzToolTip : ToolTip
	{
		/// <summary>
		/// Sets the tooltip text of the control, translated by the message manager.
		/// </summary>
		public new void SetToolTip(Control control, string caption)
		{
			base.SetToolTip(control, MsgMgr.getMsg(caption));
		}

		[DefaultValue("")]
		public new string ToolTipTitle
		{
			get { return base.ToolTipTitle; }
			set { base.ToolTipTitle = MsgMgr.getMsg(value); }
		}

	}
}
