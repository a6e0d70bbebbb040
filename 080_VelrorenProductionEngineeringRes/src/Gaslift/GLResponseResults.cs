/*
 * Collects the gas-lift response points for one label into parallel lists, one per quantity, and
 * keeps the source records alongside them.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Common;

    public class GLResponseResults: ViewModel
    {
        public GLResponseResults(string key, bool b)
        {
            this.CHPResults = new List<double>();
            this.DipResults = new List<double>();
            this.QinjResults = new List<double>();
            this.QliqResults = new List<double>();
            this.DPResults = new List<double>();

            this.Label = key;
            this.GlrResults = new List<GlrResults>();
            this.SuccessfulRun = b;
        }

        /// <summary>
        /// Each call appends one value to each of the five lists and one record, so index i in
        /// every list refers to the same point; DPResults receives Alpha, and the caller's record
        /// has its Label overwritten with this group's label.
        /// </summary>
        public void AddResults(GlrResults r)
        {
            this.CHPResults.Add(r.CHP);
            this.DipResults.Add(r.DIP);
            this.QinjResults.Add(r.Qinj);
            this.QliqResults.Add(r.Qliq);
            this.DPResults.Add(r.Alpha);
            r.Label = this.Label;
            this.GlrResults.Add(r);
        }

        public string Label { get; private set; }

        public List<double> CHPResults { get; private set; }

        public List<double> DipResults { get; private set; }

        public List<double> QinjResults { get; private set; }

        public List<double> QliqResults { get; private set; }

        public List<double> DPResults { get; private set; }

        public bool SuccessfulRun { get; private set; }

        public List<GlrResults> GlrResults { get; private set; }

        public override string Title => string.Empty;
    }
}
