/*
 * Drop-down list of the languages in MsgMgr.AvailableLanguages. Each constructor runs
 * InitializeMsg, which fills the items, shows each one by its languageDisplayName and puts the
 * current language's name in the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.UI
{
	/// <summary>
	/// This component implements the ComboBox to manage the available languages.
	/// </summary>
	[ToolboxBitmap(typeof(ToolStripComboBox))]
	public class SzToolStripComboBoxLanguages : SzToolStripComboBox
	{
		#region Constructor

		public SzToolStripComboBoxLanguages() : base()
		{
			InitializeMsg();
			// Only the parameterless constructor limits input to picking an entry from the list.
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}
		public SzToolStripComboBoxLanguages(Control c) : base (c)
		{
			InitializeMsg();
		}
		public SzToolStripComboBoxLanguages(string name)
			: base(name)
		{
			InitializeMsg();
		}
		#endregion Constructor

		private void InitializeMsg()
		{
			Items.AddRange(MsgMgr.AvailableLanguages);
			ComboBox.DisplayMember = "languageDisplayName";
			this.Text = MsgMgr.currMsgLanguage.languageDisplayName;
		}
	}
}
