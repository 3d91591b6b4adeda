/*
 * Options for one FRC-to-FDR text conversion, held by Program as a single static instance that is
 * filled from the command-line arguments before conversion starts. It stores the input and output
 * paths and a metric-units flag. It overrides the base class's option properties so that both
 * culture flags always read true and the tab-separator flag always reads false, whatever is
 * assigned to them.
 */
using System;
using System.Windows.Forms;

namespace dorronor.frc2fdr
{
    class ConvOptions : FDRLib.ExpImportOptionsBase
    {
        /// <summary>
        /// Path of the input file. Program opens it for reading and also puts its bare file name
        /// into the output header.
        /// </summary>
        public string InFileFrc
        {
            get
            {
                return _inFileFrc;
            }
            set
            {
                _inFileFrc = value;
            }
        }

        /// <summary>
        /// Path of the output file, which Program creates or overwrites through a StreamWriter.
        /// </summary>
        public string OutFileFdr
        {
            get
            {
                return _outFileFdr;
            }
            set
            {
                _outFileFdr = value;
            }
        }


        /// <summary>
        /// The getter is fixed to true and the setter discards its value, so this option cannot be
        /// changed through this class. The same pattern is used by the two overrides below.
        /// </summary>
        protected override bool ImpUseInvariantCultureProperty
        {
            get
            {
                return true;
            }
            set
            {
                ;
            }
        }

        protected override bool ExpUseInvariantCultureProperty
        {
            get
            {
                return true;
            }
            set
            {
                ;
            }
        }

        protected override bool ExpUseTabSeparatorProperty
        {
            get
            {
                return false;
            }
            set
            {
                ;
            }
        }

        /// <summary>
        /// This is the only property here backed by a field, so it is the only option whose value
        /// can actually be changed.
        /// </summary>
        protected override bool ExpUseMetricUnitsProperty
        {
            get
            {
                return _expUseMetricUnits;
            }
            set
            {
                _expUseMetricUnits = value;
            }
        }

        protected override float ExpFrequencyProperty
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        protected override bool ShowOptionsAtExportProperty
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        protected override bool ShowOptionsAtImportProperty
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Starts false and is written only through the ExpUseMetricUnitsProperty setter.
        /// </summary>
        bool _expUseMetricUnits = false;
        /// <summary>
        /// Both paths stay null until ReadProgramArguments assigns them.
        /// </summary>
        private string _inFileFrc = null;
        private string _outFileFdr = null;
    }


}
