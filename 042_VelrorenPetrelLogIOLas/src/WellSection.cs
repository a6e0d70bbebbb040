using System.Collections.Generic;
using System.Linq;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Represents the LAS file well section (~WELL), which always holds STRT, STOP, STEP and NULL.
    /// </summary>
    public class WellSection : ParameterSectionBase
    {
        internal WellSection(string name, string version)
            : base(name)
        {
            // The fixed entries go through the base AddParameter, like those of the version
            // section. NULL cannot be changed later, so it starts with the usual LAS absent value.
            bool isVersion3 = version.Equals(SR.Version3point0);
            foreach (string mnemonic in new[] { SR.STRT, SR.STOP, SR.STEP })
            {
                base.AddParameter(isVersion3 ? new Parameter30(mnemonic, string.Empty, typeof(double), 0.0) : new Parameter(mnemonic, string.Empty, typeof(double), 0.0));
            }

            base.AddParameter(isVersion3 ? new Parameter30(SR.NULL, string.Empty, typeof(double), -999.25) : new Parameter(SR.NULL, string.Empty, typeof(double), -999.25));
        }

        /// <summary>
        /// Gets the <see cref="Parameter"/> for the first index value (STRT).
        /// </summary>
        public Parameter Start
        {
            get { return GetParameterByName(SR.STRT); }
        }

        /// <summary>
        /// Gets the <see cref="Parameter"/> for the last index value (STOP).
        /// </summary>
        public Parameter Stop
        {
            get { return GetParameterByName(SR.STOP); }
        }

        /// <summary>
        /// Gets the <see cref="Parameter"/> for the index step (STEP).
        /// </summary>
        public Parameter Step
        {
            get { return GetParameterByName(SR.STEP); }
        }

        /// <summary>
        /// Gets the <see cref="Parameter"/> for the absent value (NULL).
        /// </summary>
        public Parameter NullReference
        {
            get { return GetParameterByName(SR.NULL); }
        }

        /// <summary>
        /// Called when the well section is asked for data.
        /// </summary>
        /// <returns>The well section text to be written into the LAS file.</returns>
        public override string ToString()
        {
            LasFile lasFile = ServiceProvider.GetService(typeof(LasFile)) as LasFile;
            if (lasFile == null || !(lasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) is LasWriterConfiguration) || !AllParameters.Any())
            {
                return string.Empty;
            }

            return SectionHelper.FormatParameterMetaData(AllParameters as IList<Parameter>, "~" + SR.WELL, Comments, ServiceProvider);
        }
    }
}
