/*
 * Defines a node that serves as the target for engine keywords, built on NodeBase with standard
 * port setup and no custom link-point geometry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
	/// <summary>
	/// Node used as engine keywords target.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class EngineKeywordsNode : NodeBase
	{
		public EngineKeywordsNode(GoDocument doc,
							Canvas view,
							IPresentation presentation, INetworkLayoutService layoutService) :
			base(doc, view, presentation, layoutService, 1, 1)
		{
			SetupStandardPortInfo(true, true);
		}

		/// <summary>
		/// Every port, whatever its value, takes its link point from the shared NodeBase
		/// calculation, with no special cases.
		/// </summary>
		public override PointF GetLinkPoint(ModelItemPort modelItemPort)
		{
			return GetLinkPointForAPort(modelItemPort);
		}
	}
}
