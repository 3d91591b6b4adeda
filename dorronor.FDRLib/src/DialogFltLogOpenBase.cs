/*
 * Builds a grid of recordings from the subdirectories of a folder and lets the user open, rename
 * or delete them. Browse refills one shared binding list with fresh objects from the subclass
 * factory _CreateFlightLogFromDir, then loads summaries, sorts and reselects. Because every
 * refresh makes new objects, a recording is matched to the player's log or the initial log by its
 * Data-category property values, never by reference. ShowDetails decides which columns
 * setUpDataGridView builds, and the number of selected rows decides which actions SetMenusEnabled
 * turns on. Subclasses supply the log type, player, colour manager and default details setting
 * through virtual members, which in the base return null or defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using dorronor.UI;
using dorronor.Utils;


namespace dorronor.FDRLib
{
	/// <summary>
	/// Lists the recordings found in FltLogDirectory. DialogResult is OK only when exactly one is
	/// selected, and it is read from SelectedFlightLog.
	/// </summary>
	public class DialogFltLogOpenBase : SzForm
	{
		/// <summary>
		/// Holds only a path that existed when it was set. It stays null until FltLogDirectory is
		/// first assigned, and then Directory.Exists in Browse is false, so no rows are listed.
		/// </summary>
		string _directory;
		/// <summary>
		/// Backs ShowDetails. The constructor writes it directly, so the value is in place before
		/// any CheckedChanged handler runs.
		/// </summary>
		bool _showDetails;
		/// <summary>
		/// Used only by the browse that Load starts. Every later browse passes null.
		/// </summary>
		FDRFlightLogBase _initialLog;

		/// <summary>
		/// The grid's data source. Browse clears and refills it, so a row never outlives a refresh
		/// as the same object, while a sort the user chose is kept across the Clear.
		/// </summary>
		SzBindingList<FDRFlightLogBase> _flightLogList = new SzBindingList<FDRFlightLogBase>();

		public DialogFltLogOpenBase()
		{
			InitializeComponent();

			// When DesignMode is true, binding, colouring and the first column setup are skipped.
			if (DesignMode)
				return;

			// The field is set before the checkbox, so the CheckedChanged handler fired by the
			// next line reads the same value.
			_showDetails = DefShowDetails;
			checkDetails.Checked = ShowDetails;

			// This may already have run through the CheckedChanged handler. Running it twice does
			// no harm, because it clears the columns first.
			setUpDataGridView();

			// The columns exist before binding and AutoGenerateColumns is false, so only the
			// defined columns appear.
			dataGrid.DataSource = _flightLogList;
			// ApplColorMgr is null in the base, so the designer's Gainsboro alternating rows stay
			// unless a subclass returns a manager.
			if (ApplColorMgr != null)
			{
                dataGrid.DefaultCellStyle.BackColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkList];
                dataGrid.AlternatingRowsDefaultCellStyle.BackColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkListAlt];
                dataGrid.GridColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkListLines];
			}

			// The list is still empty, so nothing is selected and all three actions start
			// disabled.
			SetMenusEnabled();
		}

		void DialogFltLogOpenBase_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// The first browse preselects InitialFlightLog if it is found in the folder.
			Browse(InitialFlightLog);
		}


		void dataGrid_SelectionChanged(object sender, EventArgs e)
		{
			SetMenusEnabled();
		}


		void dataGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only a left double-click on a single selected row opens it.
			if(e.Button == MouseButtons.Left
				&& SelectedFlightLogCount == 1)
			{
				buttonOpen_Click(sender, e);
			}
		}


		void dataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.Context == DataGridViewDataErrorContexts.Commit)
			{
				DataGridViewCell cell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
				MessageBox.Show(MsgMgr.getMsg("051MessageErrorRenamingFlightLog"
						, (string)cell.FormattedValue
						, e.Exception.Message)
					, MsgMgr.getMsg("051MessageHeader")
					, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// The message is shown and the exception swallowed, and with Cancel false the cell
				// does not stay in edit mode. Errors from any other context are rethrown.
				e.Cancel = false;
				e.ThrowException = false;

				return;
			}
			e.ThrowException = true;
		}


		/// <summary>
		/// The picker opens at the current directory. Choosing the same folder changes nothing, and
		/// a new one triggers a browse through the FltLogDirectory setter once the form is visible.
		/// </summary>
		void labelDirectory_Click(object sender, EventArgs e)
		{
			folderBrowserDialog.SelectedPath = FltLogDirectory;
			DialogResult res = folderBrowserDialog.ShowDialog();
			if (res == DialogResult.OK)
			{
				FltLogDirectory = folderBrowserDialog.SelectedPath;
			}
		}


		void checkDetails_CheckedChanged(object sender, EventArgs e)
		{
			ShowDetails = checkDetails.Checked;
		}


		void buttonDelete_Click(object sender, EventArgs e)
		{
			if (SelectedFlightLogCount == 0)
				return;

			// For example, with three rows selected the multiple-delete message is filled with
			// "3". With one row it gets that log's Key.
			string msg =
				(SelectedFlightLogCount == 1)
				? MsgMgr.getMsg("051MessageDeleteFlightLogSingle", SelectedFlightLogs[0].Key)
				: MsgMgr.getMsg("051MessageDeleteFlightLogMultiple", SelectedFlightLogCount.ToString());
			DialogResult res = MessageBox.Show(msg
				, MsgMgr.getMsg("051MessageHeader")
				, MessageBoxButtons.OKCancel
				, MessageBoxIcon.Exclamation);

			if (res != DialogResult.OK)
				return;

			// Recordings are matched to the player's log by their Data-category property values,
			// not by reference, because Browse builds new objects for every refresh. The player is
			// cleared before Remove so it no longer holds the recording being deleted.
			foreach (FDRFlightLogBase flog in SelectedFlightLogs)
			{
				if (ApplPlayer != null
					&& ApplPlayer.FlightLog != null
					&& SzUtils.PropertiesEqual(flog, ApplPlayer.FlightLog, CategoryAttribute.Data))
				{
					ApplPlayer.Clear();
				}

				flog.Remove();
			}

			// Reloads without a preselected log, since the deleted ones are gone.
			Browse();
		}


		void buttonRename_Click(object sender, EventArgs e)
		{
			if (SelectedFlightLogCount != 1)
				return;

			FDRFlightLogBase flog = SelectedFlightLogs[0];
			// The player is cleared as soon as rename is requested, before the edit starts, so it
			// stays cleared even if the user then cancels the edit.
			if (ApplPlayer != null
				&& ApplPlayer.FlightLog != null
				&& SzUtils.PropertiesEqual(flog, ApplPlayer.FlightLog, CategoryAttribute.Data))
			{
				ApplPlayer.Clear();
			}

			if (dataGrid.CurrentRow == null)
				return;

			// The grid uses EditMode.EditProgrammatically, so BeginEdit is the only way into a
			// cell. "KeyRenameable" must match the column Name set in setUpDataGridView.
			dataGrid.CurrentCell = dataGrid.CurrentRow.Cells["KeyRenameable"];
			dataGrid.BeginEdit(true);
		}


		void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}


		/// <summary>
		/// Open only closes the dialog with OK. The caller then reads SelectedFlightLog, which with
		/// one selected row is that row's log.
		/// </summary>
		void buttonOpen_Click(object sender, EventArgs e)
		{
			if (SelectedFlightLogCount != 1)
				return;

			DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// The menu handlers delegate to the buttons, so the selection checks live in one place.
		/// </summary>
		void menuDelete_Click(object sender, EventArgs e)
		{
			buttonDelete_Click(sender, e);
		}


		void menuRename_Click(object sender, EventArgs e)
		{
			buttonRename_Click(sender, e);
		}


		void menuOpen_Click(object sender, EventArgs e)
		{
			buttonOpen_Click(sender, e);
		}


		/// <summary>
		/// Delete accepts any number of selected rows, while rename and open need exactly one. The
		/// context menu mirrors the buttons.
		/// </summary>
		void SetMenusEnabled()
		{
			buttonDelete.Enabled = (SelectedFlightLogCount >= 1);
			buttonRename.Enabled = (SelectedFlightLogCount == 1);
			buttonOpen.Enabled = (SelectedFlightLogCount == 1);

			menuDelete.Enabled = buttonDelete.Enabled;
			menuRename.Enabled = buttonRename.Enabled;
			menuOpen.Enabled = buttonOpen.Enabled;
		}


		/// <summary>
		/// Columns are rebuilt on every details toggle. Each Name equals its DataPropertyName, so
		/// lookups by name and sorts by property name agree.
		/// </summary>
		protected virtual void setUpDataGridView()
		{
			// With this off, binding does not add a column for every public property of the log
			// type.
			dataGrid.AutoGenerateColumns = false;
			dataGrid.Columns.Clear();

			DataGridViewTextBoxColumn colKey = new DataGridViewTextBoxColumn();
			colKey.DataPropertyName = "KeyRenameable";
			colKey.Name = colKey.DataPropertyName;
			colKey.HeaderText = MsgMgr.getMsg("050Key");
			colKey.FillWeight = 50;
			colKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGrid.Columns.Add(colKey);

			// Without details, the key column alone fills the whole width.
			if (ShowDetails)
			{
				DataGridViewCheckBoxColumn colChk = new DataGridViewCheckBoxColumn();
				colChk.DataPropertyName = "WasImported";
				colChk.Name = colChk.DataPropertyName;
				colChk.HeaderText = MsgMgr.getMsg("050Imported");
				colChk.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				colChk.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				// Check box columns do not sort by default, so automatic sorting is set here.
				colChk.SortMode = DataGridViewColumnSortMode.Automatic;
				dataGrid.Columns.Add(colChk);

				colKey = new DataGridViewTextBoxColumn();
				colKey.DataPropertyName = "StartTime";
				colKey.Name = colKey.DataPropertyName;
				colKey.HeaderText = MsgMgr.getMsg("050StartTime");
				colKey.FillWeight = 50;
				colKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGrid.Columns.Add(colKey);

				colKey = new DataGridViewTextBoxColumn();
				colKey.DataPropertyName = "DurationSec";
				colKey.Name = colKey.DataPropertyName;
				colKey.HeaderText = MsgMgr.getMsg("050Duration");
				// Fill weights 50, 50, 30 and 100 sum to 230, so the spare width splits in that
				// ratio. The key column gets 50/230, about 22 percent.
				colKey.FillWeight = 30;
				colKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGrid.Columns.Add(colKey);

				colKey = new DataGridViewTextBoxColumn();
				colKey.DataPropertyName = "AcftName";
				colKey.Name = colKey.DataPropertyName;
				colKey.HeaderText = MsgMgr.getMsg("050Aircraft");
				colKey.FillWeight = 100;
				colKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGrid.Columns.Add(colKey);
			}
		}


		/// <summary>
		/// Calls LoadSummary on every listed log. It runs when details are turned on and on every
		/// browse with details on, so the cost comes again with each refresh.
		/// </summary>
		private void LoadDetails()
		{
			foreach (FDRFlightLogBase flog in _flightLogList)
			{
				flog.LoadSummary();
			}
		}


		void Browse()
		{
			Browse(null);
		}


		void Browse(FDRFlightLogBase pInitialLog)
		{
			// The list is emptied first, so a missing directory shows no rows.
			_flightLogList.Clear();

			if (!Directory.Exists(FltLogDirectory))
				return;

			// An exception anywhere in the scan ends the browse silently, and the rows added so
			// far stay in the list.
			try
			{
				{
					FDRFlightLogBase initLog = null;

					// BrowseSearchOption decides whether nested folders count. Each directory
					// returned is offered to the factory.
					string[] dirs = Directory.GetDirectories(FltLogDirectory, "*", BrowseSearchOption);
					foreach (string dir in dirs)
					{
						FDRFlightLogBase flog = _CreateFlightLogFromDir(dir);
						// Directories without a log file are skipped.
						if (flog != null && flog.LogFileExists)
						{
							_flightLogList.Add(flog);
							// The initial log is found by property values, because pInitialLog
							// comes from outside and is never one of the freshly built objects.
							if (pInitialLog != null
								&& SzUtils.PropertiesEqual(flog, pInitialLog, CategoryAttribute.Data))
							{
								initLog = flog;
							}
						}
					}

					// Summaries must be loaded before sorting, since the default detail sort uses
					// StartTime.
					if (_showDetails)
						LoadDetails();

					// A sort the user chose survives a refresh. Otherwise the list shows newest
					// first with details, or by name without them.
					if (_flightLogList.HasSortCriteria)
					{
						_flightLogList.SortRefresh();
					}
					else
					{
						if (_showDetails)
						{
							_flightLogList.Sort("StartTime", ListSortDirection.Descending);
						}
						else
						{
							_flightLogList.Sort("KeyRenameable", ListSortDirection.Ascending);
						}
					}

					// Only the browse started by Load can have a match, because every other call
					// passes null.
					if (initLog != null)
					{
						dataGrid.SelectObject(initLog);
					}
				}
			}
			catch
			{ }
		}


		/// <summary>
		/// Each immediate subdirectory is one recording candidate.
		/// </summary>
		protected virtual SearchOption BrowseSearchOption
		{
			get { return SearchOption.TopDirectoryOnly; }
		}


		/// <summary>
		/// The base creates no logs, so subclasses supply the log type built from a directory.
		/// </summary>
		protected virtual FDRFlightLogBase _CreateFlightLogFromDir(string pDir)
		{
			// With the base returning null, Browse lists nothing.
			return null;
		}

		#region properties


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool ShowDetails
		{
			get { return _showDetails; }
			set
			{
				// The field must be set first, because setUpDataGridView and the branch below read
				// ShowDetails.
				_showDetails = value;
				if (ShowDetails)
				{
					LoadDetails();
				}
				else
				{
					// The detail columns are about to be removed, so a sort on one of them is
					// dropped.
					_flightLogList.RemoveSort();
				}
				setUpDataGridView();
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FltLogDirectory
		{
			get { return _directory; }
			set
			{
				// Assigning the current path again returns at once, so it does not re-browse.
				if (_directory == value)
					return;

				// A missing directory keeps the previous _directory and only blanks the displayed
				// path.
				if (!Directory.Exists(value))
				{
					labelDirectory.Text = MsgMgr.getMsg("051Directory"
						, string.Empty);
					return;
				}

				_directory = value;
				labelDirectory.Text = MsgMgr.getMsg("051Directory"
					, FltLogDirectory);

				// Before the form is shown, Load does the first browse and passes
				// InitialFlightLog.
				if (Visible)
					Browse();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FDRFlightLogBase InitialFlightLog
		{
			get { return _initialLog; }
			// Only stores the value. Setting it after the form has loaded selects nothing, because
			// only Load passes it to Browse.
			set { _initialLog = value; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FDRFlightLogBase SelectedFlightLog
		{
			get
			{
				// Returns null when nothing is selected, and the first selected row otherwise.
				if (SelectedFlightLogCount == 0)
					return null;
				return SelectedFlightLogs[0];
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		FDRFlightLogBase[] SelectedFlightLogs
		{
			get
			{
				// Rows whose bound item is not a log are skipped, so the array can be shorter than
				// SelectedFlightLogCount.
				List<FDRFlightLogBase> flogs = new List<FDRFlightLogBase>(dataGrid.SelectedRows.Count);

				foreach (DataGridViewRow row in dataGrid.SelectedRows)
				{
					FDRFlightLogBase flog = row.DataBoundItem as FDRFlightLogBase;
					if (flog != null)
						flogs.Add(flog);
				}

				return flogs.ToArray();
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		int SelectedFlightLogCount
		{
			get
			{
				// Counts the selected rows directly and does not filter them as SelectedFlightLogs
				// does.
				return dataGrid.SelectedRows.Count;
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual AppColorMgrBase ApplColorMgr
		{
			get { return null; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual FlightDataPlayer ApplPlayer
		{
			// Null in the base, so delete and rename never clear a player unless a subclass
			// returns one.
			get { return null; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual bool DefShowDetails
		{
			get
			{
				// The starting state of the details checkbox, read by the constructor before the
				// first browse.
				return true;
			}
		}


		#endregion

        protected SzDataGridView dataGrid;
        protected SzCheckBox checkDetails;
        protected ToolStripSeparator toolStripSeparator1;
        protected SzToolStripButton buttonDelete;
        protected ToolStripSeparator toolStripSeparator2;
        protected SzToolStripButton buttonRename;
        private IContainer components;
        private ToolStrip toolStrip;
        private SzToolStripButton buttonOpen;
        private SzToolStripButton buttonCancel;
        private ContextMenuStrip contextMenuStrip;
        private SzToolStripMenuItem menuDelete;
        private SzToolStripMenuItem menuRename;
        private SzToolStripMenuItem menuOpen;
        private Panel panelInner;
        private Panel panelDirectory;
        private SzLabel labelDirectory;
        private FolderBrowserDialog folderBrowserDialog;

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu. The other controls are disposed through the form's
            // Controls in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is set to EditProgrammatically and FullRowSelect, and the rename and selection
        /// logic depend on both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFltLogOpenBase));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDelete = new dorronor.UI.SzToolStripMenuItem();
            this.menuRename = new dorronor.UI.SzToolStripMenuItem();
            this.menuOpen = new dorronor.UI.SzToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonOpen = new dorronor.UI.SzToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRename = new dorronor.UI.SzToolStripButton();
            this.buttonDelete = new dorronor.UI.SzToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonCancel = new dorronor.UI.SzToolStripButton();
            this.panelInner = new System.Windows.Forms.Panel();
            this.dataGrid = new dorronor.UI.SzDataGridView();
            this.checkDetails = new dorronor.UI.SzCheckBox();
            this.panelDirectory = new System.Windows.Forms.Panel();
            this.labelDirectory = new dorronor.UI.SzLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panelInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.panelDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDelete,
            this.menuRename,
            this.menuOpen});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(203, 70);
            // 
            // menuDelete
            // 
            this.menuDelete.Image = ((System.Drawing.Image)(resources.GetObject("menuDelete.Image")));
            this.menuDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(202, 22);
            this.menuDelete.Text = "051MenuDeleteFlightLog";
            this.menuDelete.ToolTipText = "";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuRename
            // 
            this.menuRename.Image = ((System.Drawing.Image)(resources.GetObject("menuRename.Image")));
            this.menuRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuRename.Name = "menuRename";
            this.menuRename.Size = new System.Drawing.Size(202, 22);
            this.menuRename.Text = "051MenuRenameFlightLog";
            this.menuRename.ToolTipText = "";
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Image = ((System.Drawing.Image)(resources.GetObject("menuOpen.Image")));
            this.menuOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Size = new System.Drawing.Size(202, 22);
            this.menuOpen.Text = "051MenuLoadFlightLog";
            this.menuOpen.ToolTipText = "";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOpen,
            this.toolStripSeparator2,
            this.buttonRename,
            this.buttonDelete,
            this.toolStripSeparator1,
            this.buttonCancel});
            this.toolStrip.Location = new System.Drawing.Point(0, 510);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(845, 31);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // buttonOpen
            // 
            this.buttonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOpen.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Image")));
            this.buttonOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(28, 28);
            this.buttonOpen.ToolTipText = "051LoadFlightLog";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // buttonRename
            // 
            this.buttonRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRename.Image = ((System.Drawing.Image)(resources.GetObject("buttonRename.Image")));
            this.buttonRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(28, 28);
            this.buttonRename.ToolTipText = "051RenameFlightLog";
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(28, 28);
            this.buttonDelete.ToolTipText = "051DeleteFlightLog";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(28, 28);
            this.buttonCancel.ToolTipText = "001Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelInner
            // 
            this.panelInner.Controls.Add(this.dataGrid);
            this.panelInner.Controls.Add(this.checkDetails);
            this.panelInner.Controls.Add(this.panelDirectory);
            this.panelInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInner.Location = new System.Drawing.Point(0, 3);
            this.panelInner.Name = "panelInner";
            this.panelInner.Size = new System.Drawing.Size(845, 507);
            this.panelInner.TabIndex = 4;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.ContextMenuStrip = this.contextMenuStrip;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.Location = new System.Drawing.Point(0, 54);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.SelectWithRightMouse = true;
            this.dataGrid.Size = new System.Drawing.Size(845, 453);
            this.dataGrid.TabIndex = 3;
            this.dataGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDoubleClick);
            this.dataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid_DataError);
            this.dataGrid.SelectionChanged += new System.EventHandler(this.dataGrid_SelectionChanged);
            // 
            // checkDetails
            // 
            this.checkDetails.AutoSize = true;
            this.checkDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkDetails.Location = new System.Drawing.Point(0, 31);
            this.checkDetails.Name = "checkDetails";
            this.checkDetails.Padding = new System.Windows.Forms.Padding(10, 3, 0, 3);
            this.checkDetails.Size = new System.Drawing.Size(845, 23);
            this.checkDetails.TabIndex = 2;
            this.checkDetails.Text = "051Details";
            this.checkDetails.UseVisualStyleBackColor = false;
            this.checkDetails.CheckedChanged += new System.EventHandler(this.checkDetails_CheckedChanged);
            // 
            // panelDirectory
            // 
            this.panelDirectory.Controls.Add(this.labelDirectory);
            this.panelDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDirectory.Location = new System.Drawing.Point(0, 0);
            this.panelDirectory.Name = "panelDirectory";
            this.panelDirectory.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panelDirectory.Size = new System.Drawing.Size(845, 31);
            this.panelDirectory.TabIndex = 4;
            // 
            // labelDirectory
            // 
            this.labelDirectory.AutoEllipsis = true;
            this.labelDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.labelDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDirectory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDirectory.Location = new System.Drawing.Point(10, 5);
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.Size = new System.Drawing.Size(825, 21);
            this.labelDirectory.TabIndex = 2;
            this.labelDirectory.Text = "051Directory";
            this.labelDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDirectory.Click += new System.EventHandler(this.labelDirectory_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // DialogFltLogOpenBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(845, 541);
            this.Controls.Add(this.panelInner);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogFltLogOpenBase";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "051Title";
            this.Load += new System.EventHandler(this.DialogFltLogOpenBase_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelInner.ResumeLayout(false);
            this.panelInner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.panelDirectory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
