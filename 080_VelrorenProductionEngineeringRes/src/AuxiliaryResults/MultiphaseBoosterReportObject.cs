/*
 * Wraps one multiphase booster as an auxiliary report object identified by a result node key. It
 * decides whether a result node or plot file belongs to this booster. It also exposes the
 * booster's name and the class name of its selected parameter bag. It compares equal to any report
 * object with the same key.
 */
using System;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal class MultiphaseBoosterReportObject : IAuxiliaryReportObject, IEquatable<IAuxiliaryReportObject>
    {
        private readonly MultiphaseBooster multiphaseBooster;

        public MultiphaseBoosterReportObject(MultiphaseBooster multiphaseBooster, string resultNodeKey)
        {
            this.multiphaseBooster = multiphaseBooster;
            Key = resultNodeKey;
            Equipment = multiphaseBooster;
        }

        public string Key { get; private set; }
        public object Equipment { get; private set; }

        public string Name => multiphaseBooster.Name;
        public string Type => multiphaseBooster.SelectedParameterBag.GetType().Name;

        /// <summary>
        /// Valid only with a parser and a result node whose key equals this object's key.
        /// </summary>
        public bool IsValidForProfile(ResultProfile profile, ResultNode resultNode, PlotParser parser)
        {
            return parser != null && resultNode != null && resultNode.NodeKey.Equals(Key);
        }

        public bool IsValidForPlotFile(PlotParserKey plotParserKey, ResultProfile profile, bool isSingleBranch)
        {
            // Parsed before the name check; the result is used only for PFMFile entries.
            var descopedId = ResultsHelper.ParsePlotFileDescription(@plotParserKey.Description);
            if (!plotParserKey.Name.Equals("PFMFile"))
            {
                return false;
            }

            // The description's second part must end with the booster name after each invalid file
            // name character is replaced by an underscore, so on Windows a name such as "A:B" is
            // matched as "A_B". A single-branch run also requires the first part to equal the
            // profile id.
            if (isSingleBranch)
            {
                return descopedId != null &&
                       descopedId.Item1 == profile.Id &&
                       descopedId.Item2.EndsWith(Path.GetInvalidFileNameChars()
                           .Aggregate<char, string>(Name, (current, c) => current.Replace(c, '_')));
            }

            return descopedId != null && descopedId.Item2.EndsWith(Path.GetInvalidFileNameChars()
                                                                       .Aggregate<char, string>(Name, (current, c) => current.Replace(c, '_')));
        }

        public string GetPlotFileLoadFailureMessage(string profileName)
        {
            return $"can't load auxilary results for {profileName}. try running the simulation again";
        }

        /// <summary>
        /// Equality uses only the key, so objects for different equipment that share a key count as
        /// equal.
        /// </summary>
        public bool Equals(IAuxiliaryReportObject other) => other != null && Key.Equals(other.Key);
    }
}
