/*
 * Specialises the shared flight log for this application: each factory builds an instance and
 * hands it to the matching base initialisation step, and all four file base names resolve to one
 * identifier.
 */
using dorronor.UI;
using dorronor.FDRLib;

namespace dorronor.FlightDataRecorderSz
  {
  class FDRFlightLogSz : FDRFlightLogBase
    {

    /// <summary>
    /// Used as the base name of all four file kinds below.
    /// </summary>
    private const string _fileId = "SzFDR";

    public static FDRFlightLogSz CreateNew()
      {
	  FDRFlightLogSz res = new FDRFlightLogSz();

	  res._afterCreateNew();
	  return res;
      }

    public static FDRFlightLogSz CreateFromFullFileName(string pFileName, bool throwException)
      {
	  FDRFlightLogSz res = new FDRFlightLogSz();

	  // throwException is passed unchanged to the base step.
	  res._afterCreateFromFullFileName(pFileName, throwException);

	  return res;

      }

    public static FDRFlightLogSz CreateFromLogDirectory(string pDir, bool throwException)
      {
	  FDRFlightLogSz res = new FDRFlightLogSz();

	  res._afterCreateFromLogDirectory(pDir,throwException);

	  return res;
      }

    protected override string LogFileBaseName
      {
      get { return _fileId; }
      }

    protected override string LogSumBaseName
      {
      get { return _fileId; }
      }

    protected override string FSFlightFileBaseName
      {
      get { return _fileId; }
      }

    protected override string EditInfoFileBaseName
      {
      get { return _fileId; }
      }
    }
  }
