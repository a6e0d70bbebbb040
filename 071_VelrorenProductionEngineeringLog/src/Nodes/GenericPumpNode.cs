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
    /// Class which represents single generic pump node.
    /// One inlet and two outlet nodes.
    /// """
    /// 
    ///     c|
    ///     r/
    /// a-> | Main Out Link
    ///     r\
    ///     c|
    ///      | By-pass Link
    /// """
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class GenericPumpNode : NodeBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public GenericPumpNode(GoDocument doc,
                          Canvas view,
                          IPresentation presentation, INetworkLayoutService layoutService) :
            base(doc, view, presentation, layoutService, 1, 1)
        {
            // Only standard ports are created; the by-pass outlet is placed by GetLinkPoint.
            SetupStandardPortInfo(true, true);
        }

        /// <summary>
        /// Get desired distance from center.
        /// </summary>
        public override float DesiredDistanceFromCenter
        {
            get
            {
                // Horizontal offset from the node centre used for the by-pass link point.
                return 15f;
            }
        }

        /// <summary>
        /// Get vertical distance between ports.
        /// </summary>
        public override float DesiredVerticalDistanceBetweenPorts
        {
            get
            {
                // Vertical gap used to place the by-pass point apart from Outlet1.
                return 9f;
            }
        }

        /// <summary>
        /// Get main point of node.
        /// </summary>
        /// <returns>Point where link should start.</returns>
        public override PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            PointF linkPoint;
            if (modelItemPort.Equals(ModelItemPort.Outlet2))
            {
                // applicable for bypass link.
                linkPoint = GetLinkPointForOutletPort(DesiredDistanceFromCenter, ModelItemPort.Outlet1, DesiredVerticalDistanceBetweenPorts);
            }
            else
            {
                linkPoint = GetLinkPointForAPort(modelItemPort);
            }

            return linkPoint;
        }
    }
}
