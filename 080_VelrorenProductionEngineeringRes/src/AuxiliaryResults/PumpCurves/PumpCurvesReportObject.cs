/*
 * Identifies one ESP result for the pump curves view and decides which result nodes and plot files
 * it applies to. Its identity is the result node key plus the display name. A plot file matches
 * when the ESP equipment's name appears in the comma-separated result type of the file's key.
 */
using System.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using System.Linq;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    [DebuggerDisplay("{Key} - {Name}")]
    public class PumpCurvesReportObject : IAuxiliaryReportObject
    {

        public PumpCurvesReportObject(Model.StandardDomain.ESP spotReport, string resultNodeKey, string name, PumpCurvesType type)
        {
            Key = resultNodeKey;
            Equipment = spotReport;
            this.PumpCurvesType = type;
            this.Name = name;
        }

        public string Key { get; private set; }
        public object Equipment { get; private set; }

        public string Name { get; }

        public PumpCurvesType PumpCurvesType { get; }

        public bool IsSingleBranch { get; set; }

        public string Type => "ESP";

        /// <summary>
        /// Valid only when there is a parser and a result node whose NodeKey equals Key exactly.
        /// </summary>
        public bool IsValidForProfile(ResultProfile profile, ResultNode resultNode, PlotParser parser)
        {
            return parser != null && resultNode!=null && resultNode.NodeKey.Equals(Key);
        }

        /// <summary>
        /// Checks in this order: a description is present, the profile Id matches, the equipment is
        /// an ESP with a name, the key name is "ESPFile", and the result type has at least two
        /// comma-separated parts, one of which equals the ESP name exactly. "A,P1" matches ESP
        /// "P1". "P1" alone fails because it has one part, and "A, P1" fails because of the space.
        /// </summary>
        public bool IsValidForPlotFile(PlotParserKey plotParserKey, ResultProfile profile, bool isSingleBranch)
        {
            if (plotParserKey?.Description == null)
            {
                return false;
            }
            if (plotParserKey.Id != profile.Id)
            {
                return false;
            }
            var spotReport = Equipment as ESP;
            var name = spotReport?.Name;
            if (name == null)
            {
                return false;
            }
            if (!plotParserKey.Name.Equals("ESPFile"))
            {
                return false;
            }
            var parts = plotParserKey.ResultType.Split(',');
            if (parts.Length < 2)
            {
                return false;
            }
             
            return parts.Any((s) => s.Equals(name));
        }

        public string GetPlotFileLoadFailureMessage(string profileName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Equal when both Key and Name match; Equipment and PumpCurvesType are not compared.
        /// </summary>
        public bool Equals(IAuxiliaryReportObject other)
        {
            return other != null && this.Key.Equals(other.Key) && Name.Equals(other.Name);
        }
    }
}
