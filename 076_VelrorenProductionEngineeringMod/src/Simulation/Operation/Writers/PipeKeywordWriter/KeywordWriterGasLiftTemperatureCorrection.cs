/*
 * Holds the keyword line and depth used for gas-lift temperature correction, and stays inactive
 * until Initialize stores them. NeedsCorrection then reports whether a given depth range contains
 * the stored depth, and Copy transfers all state, including the initialized flag, from another
 * instance.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    public class KeywordWriterGasLiftTemperatureCorrection
    {
        #region Public Methods
        public void Initialize(string pipeLineWithCorrectionKeyword, double wellHeadActualTemperatureCorrectionDept)
        {
            _initialized = true;

            PipeLineWithCorrectionKeyword = pipeLineWithCorrectionKeyword;

            TemperatureCorrectionDepth = wellHeadActualTemperatureCorrectionDept;
        }

        /// <summary>
        /// Copies the initialized flag too, so copying from a source that was never initialized
        /// makes this instance inactive again.
        /// </summary>
        public void Copy(KeywordWriterGasLiftTemperatureCorrection source)
        {
            _initialized = source._initialized;

            PipeLineWithCorrectionKeyword = source.PipeLineWithCorrectionKeyword;

            TemperatureCorrectionDepth = source.TemperatureCorrectionDepth;
        }

        public bool Initialized
        {
            get
            {
                return _initialized;
            }
        }

        public double TemperatureCorrectionDepth
        {
            get
            {
                return _temperatureCorrectionDepth;
            }

            private set
            {
                _temperatureCorrectionDepth = value;
            }
        }

        /// <summary>
        /// Always false before Initialize; afterwards the result depends on range.IsWithin. For
        /// example, depth 1200 is checked against a range such as 1000 to 1500.
        /// </summary>
        public bool NeedsCorrection(DoubleRange range)
        {
            return _initialized
                && range.IsWithin(TemperatureCorrectionDepth);
        }

        public string PipeLineWithCorrectionKeyword
        {
            get
            {
                return _pipeLineWithCorrectionKeyword;
            }

            private set
            {
                _pipeLineWithCorrectionKeyword = value;
            }
        }
        #endregion

        #region Private Members
        private bool _initialized = false;

        /// <summary>
        /// Stays empty until Initialize or Copy sets it.
        /// </summary>
        private string _pipeLineWithCorrectionKeyword = string.Empty;

        /// <summary>
        /// Stays 0 until Initialize or Copy sets it, and that value has no effect because
        /// NeedsCorrection checks the flag first.
        /// </summary>
        private double _temperatureCorrectionDepth;
        #endregion
    }
}
