/*
 * Translates flow correlation names between the form shown in the UI and the internal form, with
 * separate tables for horizontal and vertical correlations. The display-to-internal tables are
 * filled from the first two entries of the FlowCorrelation name arrays, and the constructor
 * inverts them into internal-to-display tables. Every lookup ignores case, and a name missing from
 * the chosen table is returned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FlowCorrelationsDisplayService : IFlowCorrelationsDisplayService
    {
        readonly Dictionary<string, string> _horizontalInternalToDisplayNames;
        readonly Dictionary<string, string> _verticalInternalToDisplayNames;

        /// <summary>
        /// Only indices 0 and 1 of each array are mapped, and this initializer throws if two
        /// display names are equal when case is ignored.
        /// </summary>
        readonly Dictionary<string, string> _horizontalDisplayToInternalNames = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { FlowCorrelation.HorizontalPhaseCorrelationsDisplayName[0], FlowCorrelation.HorizontalPhaseCorrelations[0] },
            { FlowCorrelation.HorizontalPhaseCorrelationsDisplayName[1], FlowCorrelation.HorizontalPhaseCorrelations[1] },
        };

        readonly Dictionary<string, string> _verticalDisplayToInternalNames = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { FlowCorrelation.VerticalPhaseCorrelationsDisplayName[0], FlowCorrelation.VerticalPhaseCorrelations[0] },
            { FlowCorrelation.VerticalPhaseCorrelationsDisplayName[1], FlowCorrelation.VerticalPhaseCorrelations[1] },
        };

        public FlowCorrelationsDisplayService()
        {
            // Field initializers run before the constructor body, so the forward tables are
            // already filled when they are inverted here. Two display names sharing one internal
            // name would make ToDictionary throw.
            _horizontalInternalToDisplayNames = _horizontalDisplayToInternalNames.ToDictionary(x => x.Value, x => x.Key, System.StringComparer.OrdinalIgnoreCase);
            _verticalInternalToDisplayNames = _verticalDisplayToInternalNames.ToDictionary(x => x.Value, x => x.Key, System.StringComparer.OrdinalIgnoreCase);
        }

        public string GetUiDisplayName(string internalDisplayName, bool isHorizontal)
        {
            Dictionary<string, string> nameMapping = isHorizontal ? _horizontalInternalToDisplayNames : _verticalInternalToDisplayNames;

            string uiName;
            // When the lookup fails, the input itself is returned, so an unmapped name passes
            // through both methods unchanged and still round-trips.
            if (!nameMapping.TryGetValue(internalDisplayName, out uiName))
            {
                uiName = internalDisplayName;
            }

            return uiName;
        }

        public string GetInternalDisplayName(string displayName, bool isHorizontal)
        {
            Dictionary<string, string> nameMapping = isHorizontal ? _horizontalDisplayToInternalNames : _verticalDisplayToInternalNames;

            string internalName;
            // Lookup ignores case, so a display name typed in any letter case maps to the same
            // internal name.
            if (!nameMapping.TryGetValue(displayName, out internalName))
            {
                internalName = displayName;
            }

            return internalName;
        }
    }
}
