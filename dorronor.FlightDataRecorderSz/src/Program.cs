/*
 * Starts the application: shows a splash form while settings, options and messages are set up,
 * then builds and runs the main form and lets it shut down after the message loop ends.
 */
using System;
using System.Windows.Forms;
using dorronor.FlightDataRecorderSz.Properties;
using dorronor.Utils;
using dorronor.UI;
using dorronor.FDRLib;

namespace dorronor.FlightDataRecorderSz
  {
  static class Program
    {
    static FormMainBase _formMain;

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
      {
      // Registered before any form exists, so exceptions on the UI thread show this message box
      // instead of the default handling.
      Application.ThreadException += Application_ThreadException;

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      FormSplash fSplash = new FormSplash();
      fSplash.Show();
      // Lets the splash form paint before initialisation blocks the thread.
      Application.DoEvents();

      try
	{ 
	fSplash.initApplication(); 
	}
      catch (Exception e)
	{
	MessageBox.Show(e.Message, "Error at startup", MessageBoxButtons.OK, MessageBoxIcon.Error);
	// A failed initialisation ends Main here, so the main form is never created.
	return;
	}

      fSplash.Close();

      try
	{
	_formMain = new FormMainSz();
	_formMain.Setup();
	}
      catch (Exception e)
	{
	MessageBox.Show (e.Message, "Error at startup", MessageBoxButtons.OK, MessageBoxIcon.Error);
	return;
	}

      Application.Run(_formMain);

      _formMain.ShuttingDown();
      }

    private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
      {
      MessageBox.Show(e.Exception.Message, "Global Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
