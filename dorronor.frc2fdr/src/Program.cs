/*
 * Command-line converter that reads a line-based FRC text log and writes a column-aligned FDR text
 * file. Main registers the error message templates, then parses the arguments into the shared
 * static ConvOptions, then runs the conversion. On bad arguments it prints the usage text, and on
 * conversion errors it prints the exception message; in both cases it waits for a key. The
 * conversion streams the input line by line. Tag lines set the aircraft title and the column tags,
 * and each data line is turned into one output row by ConvertLine. A header row is added only
 * before the first row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;


namespace dorronor.frc2fdr
{
    class Program
    {
        /// <summary>
        /// Shared by every method below. ReadProgramArguments must fill it before Convert uses the
        /// paths and the altitude flag.
        /// </summary>
        static private ConvOptions _convOptions = new ConvOptions();


        static void Main(string[] args)
        {
            // Runs first so that the message keys used by the parse checks are registered before
            // any error can be formatted.
            FillMsgMgr();

            try
            {
                ReadProgramArguments(args);
            }
            catch
            {
                Console.Error.WriteLine(UsageString);
                Console.ReadKey(true);
                return;
            }

            try
            {
                Convert();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.ReadKey(true);
            }
        }



        /// <summary>
        /// Accepts exactly two or three arguments: input path, output path, and optionally the
        /// literal "-m". For example, "a.frc b.fdr -x" fails on the third argument and ends with
        /// the usage message.
        /// </summary>
        static void ReadProgramArguments(string[] args)
        {
            if (args.Length != 2 && args.Length != 3)
                throw new System.ArgumentException();

            _convOptions.InFileFrc = args[0];
            _convOptions.OutFileFdr = args[1];

            if (args.Length == 3)
            {
                if (args[2] == "-m")
                {
                    _convOptions.ExpUseMetricUnitsForAltitude = true;
                }
                else
                {
                    throw new System.ArgumentException();
                }
            }

        }

        /// <summary>
        /// Opens both files and delegates to the TextReader/TextWriter overload. The finally block
        /// closes whichever streams were opened, even when opening the writer or converting throws.
        /// Closing the writer flushes the rows written so far.
        /// </summary>
        static private void Convert()
        {
            StreamReader textReader = null;
            StreamWriter textWriter = null;

            try
            {
                textReader = new StreamReader(_convOptions.InFileFrc);
                textWriter = new StreamWriter(_convOptions.OutFileFdr);
                Convert(textReader, textWriter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
                if (textWriter != null)
                    textWriter.Close();
            }
        }


        /// <summary>
        /// Only the first data block is converted. Once a "#Data:" tag line has been read, the next
        /// tag line of any kind ends the loop, and the output keeps only the rows read so far.
        /// </summary>
        static private void Convert(TextReader textReaderIn, TextWriter textWriterOut)
        {
            string line = null;
            Int32 lineNr = 0;
            string[] curDataTags = null;
            string curAcftTitle = null;
            int dataStrCount = 0;

            while ((line = textReaderIn.ReadLine()) != null)
            {
                // Counted before any line is skipped, so lineNr is the physical line number in the
                // input, blank and comment lines included.
                lineNr++;

                if (line.Trim().Length == 0 || line.StartsWith(_convOptions.CommentPrefix))
                    continue;

                if (line.StartsWith(_convOptions.TagPrefix))
                {
                    if (curDataTags != null)
                        return;

                    // The aircraft title is the second cell of the tag line. It can change between
                    // tag lines until "#Data:" is reached, and it is then used for every row.
                    if (line.StartsWith("#Aircraft:"))
                    {
                        string[] cells = Utils.SzUtils.SplitStringBySpaceQuoted(line);
                        if (cells.Length >= 2)
                            curAcftTitle = cells[1];
                    }
                    else if (line.StartsWith("#Data:"))
                    {
                        // The first cell is the "#Data:" tag itself, so cell i names the column of
                        // data cell i-1. The leading blank added below lines the two arrays up.
                        curDataTags = Utils.SzUtils.SplitStringBySpaceQuoted(line);
                    }
                }
                else
                {
                    // Data lines that come before any "#Data:" tag line are skipped without error.
                    if ( ! (curDataTags != null && curDataTags.Length > 0))
                        continue;

                    try
                    {
                        // The file header is written once, before the first data row. An input
                        // with no data rows produces an empty output file.
                        if (dataStrCount == 0)
                        {
                            textWriterOut.WriteLine(GetConversionHeader(Path.GetFileName(_convOptions.InFileFrc)));
                            textWriterOut.WriteLine();
                        }

                        string[] curDataStringsA = Utils.SzUtils.SplitStringBySpaceQuoted(line);

                        // leading blank
                        List<string> l = new List<string>(curDataStringsA);
                        // Index 0 now lines up with the "#Data:" tag in curDataTags. ConvertLine
                        // emits a blank data cell for that index, under the TagData header.
                        curDataStringsA = new string[l.Count + 1];
                        curDataStringsA[0] = string.Empty;
                        for (int i = 0; i < l.Count; i++)
                        {
                            curDataStringsA[i + 1] = l[i];
                        }

                        // The post-increment makes the first row true and every later row false.
                        // As a result, only the first output row is preceded by the column header
                        // line.
                        string s = ConvertLine(curDataTags, curDataStringsA, curAcftTitle, dataStrCount++ == 0);
                        textWriterOut.WriteLine(s);
                    }
                    catch (FDRLib.ImportException ex)
                    {
                        // Stamps the physical line number on the exception so that the message
                        // templates' {0} can name the failing line.
                        ex.LineNr = lineNr;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }


        /// <summary>
        /// Builds two comment-prefixed lines: the source file name in quotes, then the product
        /// name, version, short date and long time. DateTime.Now is read twice, once for the date
        /// and once for the time.
        /// </summary>
        static private string GetConversionHeader(string inFileName)
        {
            string frmtstr1 = _convOptions.CommentPrefix + " Conversion of " +
                @"FS Recorder flight fog (ascii) ""{0}""";

            string frmtstr2 = _convOptions.CommentPrefix + " Created by {0} {1} {2:d} {3:T}";

            return String.Format(frmtstr1, inFileName) + System.Environment.NewLine +
                String.Format(frmtstr2, Application.ProductName, Application.ProductVersion,
                System.DateTime.Now, System.DateTime.Now);
        }

        /// <summary>
        /// Builds a header line and a data line side by side, using the same field width for each
        /// column so that the two stay aligned. CheckParseParameters runs before any column is
        /// built. Tags that match none of the branches produce no column. When pWithHeader is true,
        /// both lines are returned joined by a newline; otherwise only the data line is returned.
        /// </summary>
        static private string ConvertLine(string[] pHeaderTags, string[] pDataStrings, string pAcftTitle, bool pWithHeader)
        {
            StringBuilder header = new StringBuilder();
            StringBuilder data = new StringBuilder();

            _convOptions.CheckParseParameters(pHeaderTags, pDataStrings);

            // Iterates over the data cells and reads pHeaderTags at the same index, so each data
            // cell relies on a tag at the same position.
            for (int i = 0; i < pDataStrings.Length; i++)
            {
                if (pHeaderTags[i].Equals("#Data:", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat("{0,-15} ", _convOptions.TagData);
                    data.AppendFormat("{0,-15} ", string.Empty);
                }


                else if (pHeaderTags[i].Equals("latitude", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,15} ", "latitude");
                    data.AppendFormat(" {0,15} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("longitude", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,15} ", "longitude");
                    data.AppendFormat(" {0,15} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("altitude", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,12} ", _convOptions.ExpUseMetricUnitsForAltitude ? "altitude(m)" : "altitude(ft)");
                    data.AppendFormat(" {0,12} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("pitch", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The sign of pitch is flipped on output. For example, an input of 2.5 is
                    // written as -2.500 with three decimals in ExpCultureInfo. Bank is handled the
                    // same way below.
                    double d = _convOptions.ParseDouble(pHeaderTags[i], pDataStrings[i]);
                    d *= -1;
                    header.AppendFormat(" {0,9} ", "pitch");
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,9:F3} ", d);
                }
                else if (pHeaderTags[i].Equals("bank", StringComparison.InvariantCultureIgnoreCase))
                {
                    double d = _convOptions.ParseDouble(pHeaderTags[i], pDataStrings[i]);
                    d *= -1;
                    header.AppendFormat(" {0,9} ", "bank");
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,9:F3} ", d);
                }

                else if (pHeaderTags[i].Equals("heading", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,10} ", "heading");
                    data.AppendFormat(" {0,10} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("onground", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,10} ", "onground");
                    data.AppendFormat(" {0,10} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("elevators", StringComparison.InvariantCultureIgnoreCase))
                {
                    Int32 angle = _convOptions.ParseInt(pHeaderTags[i], pDataStrings[i]);
                    // Maps the integer input to a percentage of 16384. For example, 8192 gives
                    // 100*8192/16384 = 50, written as 50.0000; -16384 gives -100.0000. The same
                    // scale is used for ailerons, rudder and spoilers.
                    float pct = 100.0f * angle / 16384;
                    header.AppendFormat(" {0,10} ", "elevatPct");
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,10:F4} ", pct);
                }
                else if (pHeaderTags[i].Equals("ailerons", StringComparison.InvariantCultureIgnoreCase))
                {
                    Int32 angle = _convOptions.ParseInt(pHeaderTags[i], pDataStrings[i]);
                    float pct = 100.0f * angle / 16384;
                    header.AppendFormat(" {0,10} ", "aileronPct");
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,10:F4} ", pct);
                }
                else if (pHeaderTags[i].Equals("rudder", StringComparison.InvariantCultureIgnoreCase))
                {
                    Int32 angle = _convOptions.ParseInt(pHeaderTags[i], pDataStrings[i]);
                    float pct = 100.0f * angle / 16384;
                    header.AppendFormat(" {0,10} ", "rudderPct");
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,10:F4} ", pct);
                }
                else if (pHeaderTags[i].Equals("spoilers", StringComparison.InvariantCultureIgnoreCase))
                {
                    Int32 angle = _convOptions.ParseInt(pHeaderTags[i], pDataStrings[i]);
                    float pct = 100.0f * angle / 16384;
                    header.AppendFormat(" {0,10} ", "spoilersHandlePct");
                    // F0 rounds to a whole percentage. For example, an input of 16384 is written
                    // as 100.
                    data.AppendFormat(_convOptions.ExpCultureInfo, " {0,17:F0} ", pct);
                }
                else if (pHeaderTags[i].Equals("flaps", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,15} ", "flapsHandleIdx");
                    data.AppendFormat(" {0,15} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("gear", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,13} ", "gearHandlePos");
                    data.AppendFormat(" {0,13} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("smoke", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,6} ", "smoke");
                    data.AppendFormat(" {0,6} ", pDataStrings[i]);
                }
                else if (pHeaderTags[i].Equals("timestamp", StringComparison.InvariantCultureIgnoreCase))
                {
                    header.AppendFormat(" {0,14} ", "timestamp(sec)");
                    data.AppendFormat(" {0,14} ", pDataStrings[i]);
                }


                else if (pHeaderTags[i].Equals("lights", StringComparison.InvariantCultureIgnoreCase))
                {
                    Utils.SzLightStateFS ls = new Utils.SzLightStateFS();
                    // The value is parsed with the bounds 0 to 1023, and the bits are then
                    // expanded into ten 0/1 columns, one per light, in the fixed order used by
                    // both format strings.
                    ls.HexVal = _convOptions.ParseInt(pHeaderTags[i], pDataStrings[i], 0, 1023);
                    header.AppendFormat(" {0,12}  {1,12}  {2,12}  {3,12}  {4,12}  {5,12}  {6,12}  {7,12}  {8,12}  {9,12} ",
                        "lightCabin", "lightLogo", "lightWing", "lightRecogn", "lightPanel",
                        "lightStrobe", "lightTaxi", "lightLanding", "lightBeacon", "lightNav");
                    data.AppendFormat(" {0,12}  {1,12}  {2,12}  {3,12}  {4,12}  {5,12}  {6,12}  {7,12}  {8,12}  {9,12} ",
                        Utils.SzUtils.BoolToString01(ls.IsCabinOn),
                        Utils.SzUtils.BoolToString01(ls.IsLogoOn),
                        Utils.SzUtils.BoolToString01(ls.IsWingOn),
                        Utils.SzUtils.BoolToString01(ls.IsRecognitionOn),
                        Utils.SzUtils.BoolToString01(ls.IsPanelOn),
                        Utils.SzUtils.BoolToString01(ls.IsStrobeOn),
                        Utils.SzUtils.BoolToString01(ls.IsTaxiOn),
                        Utils.SzUtils.BoolToString01(ls.IsLandingOn),
                        Utils.SzUtils.BoolToString01(ls.IsBeaconOn),
                        Utils.SzUtils.BoolToString01(ls.IsNavOn)
                        );
                }
            }

            // When an aircraft title is known, it is appended as the last column of every row,
            // passed through QuoteString.
            if ( ! String.IsNullOrEmpty(pAcftTitle))
            {
                header.AppendFormat(" {0,-30} ", "aircraft");
                data.AppendFormat(" {0,-30} ", _convOptions.QuoteString(pAcftTitle));
            }

            return pWithHeader ? header.ToString() + System.Environment.NewLine + data.ToString() :
                data.ToString();

        }


        /// <summary>
        /// Registers the three message templates that are used when data is parsed. In each
        /// template, {0} is the line number.
        /// </summary>
        static void FillMsgMgr()
        {
            UI.MsgMgr.addMsgManually("062InvalidNumberOfDataTags", @"Line {0} contains {1} data string(s) instead of {2}.");
            UI.MsgMgr.addMsgManually("062InvalidDataFormat", @"The string ""{1}"" in line {0} cannot be used as value for ""{2}"".");
            UI.MsgMgr.addMsgManually("062DataOverflow", @"The value ""{1}"" in line {0} is outside the range of ""{2}"" ({3} to {4}).");
        }

        /// <summary>
        /// Built from the executable's file name, so the usage text shows the name the program was
        /// started under.
        /// </summary>
        static string UsageString
        {
            get
            {
                return "Usage: " + System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath) + " " +
                              "<frc ascii file> " +
                              "<fdr ascii file> " +
                              "[-m]";
            }
        }
    }
}
