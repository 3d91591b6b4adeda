/*
 * Product-key dialog for this application. It points the base dialog at the options held in
 * AppData. After the base class has handled an entered key, it tells the user in a message box
 * whether the key was accepted or refused.
 */
using dorronor.FDRLib;
using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.FlightDataRecorderSz {
    class DialogProductKeySz : dorronor.FDRLib.DialogProductKeyBase {
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public DialogProductKeySz()
        {
            InitializeComponent();
            // Set in the constructor after InitializeComponent, so the value is in place before
            // the dialog is first shown.
            this.NrSecToWait = 3;
        }

        protected override AppOptionsBase ApplOptions {
            // Gives the base dialog the same options object that the rest of the application reads
            // from AppData.
            get { return AppData.Options; }
        }

        protected override void OnValidProductKeyEntered( string userName )
        {
            // Base handling runs first, so the confirmation appears only after it returns, with
            // the accepted user name inserted into the message text.
            base.OnValidProductKeyEntered( userName );
                MessageBox.Show(
                MsgMgr.getMsg( "053ProductKeyAccepted", userName ),
                MsgMgr.getMsg( "053MessageHeader" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

        protected override void OnInvalidProductKeyEntered()
        {
            // As with a valid key, base handling finishes before the error box is shown.
            base.OnInvalidProductKeyEntered();

            MessageBox.Show( MsgMgr.getMsg( "053ProductKeyRefused" ),
                MsgMgr.getMsg( "053MessageHeader" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

    }
}
