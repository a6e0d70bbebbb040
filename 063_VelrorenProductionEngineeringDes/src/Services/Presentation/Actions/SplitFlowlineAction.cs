using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class SplitFlowlineAction : IDomainAction
    {
        private const string FirstSplitSuffix = "-1";
        private const string SecondSplitSuffix = "-2";

        private readonly Flowline m_selectedFlowline;
        private readonly IDisposable m_timestampUseCaseMarker;

        private readonly INetworkLayoutService m_NetworkLayoutService;
        private readonly GeographicPoint[] m_points1;
        private readonly GeographicPoint[] m_points2;
        private readonly IPresentationService m_PresentationService;
        private readonly IStateService m_StateService;

        // Capture connection information to be reset duing Execute
        private ModelItemPort m_endPort;

        private DurableId m_inletEquipmentDroid;
        private DurableId m_outletEquipmentDroid;

        public SplitFlowlineAction(Flowline flowline, GeographicPoint[] points1, GeographicPoint[] points2, IDisposable marker)
            : this(flowline,
                   points1,
                   points2,
                   marker,
                   ServiceDirectory.GetService<IStateService>(),
                   ServiceDirectory.GetService<IPresentationService>(),
                   ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(flowline.Network.DefaultView))
        {
        }

        public SplitFlowlineAction(Flowline flowline, GeographicPoint[] points1, GeographicPoint[] points2,
                                   IDisposable marker, IStateService stateService, IPresentationService presentationService,
                                   INetworkLayoutService networkLayoutService)
        {
            m_selectedFlowline = flowline;
            m_points1 = points1;
            m_points2 = points2;
            m_timestampUseCaseMarker = marker;
            m_StateService = stateService;
            m_PresentationService = presentationService;
            m_NetworkLayoutService = networkLayoutService;
            CaptureConnectionInformationBeforeExecution();
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            var rules = new List<IDomainRule>();

            if (m_inletEquipmentDroid != null)
            {
                // Disconnect edge from node.
                // The normal trigger for disconnecting is done after the UpdateConnection later on,
                // and the PV ConnectionImpl does not notice the disconnection and connection being from/to same port
                m_PresentationService.Disconnect(m_selectedFlowline.DurableId, m_inletEquipmentDroid);
            }

            // SplitFlowlineAction will connect one of the newly created flowlines to the flow target of the original flowline.
            // 1) Source flowline
            // 2) Target flowline (which will be connected to the selected flowline's target)
            var extraFlowline = CloneForSplit(t, m_selectedFlowline);

            BreakFlowlineOwnership(t, m_selectedFlowline);
            BreakFlowlineOwnership(t, extraFlowline);

            m_PresentationService.SetFlowlinePoints(m_selectedFlowline.DurableId, m_points1, m_timestampUseCaseMarker);
            m_PresentationService.SetFlowlinePoints(extraFlowline.DurableId, m_points2, m_timestampUseCaseMarker);

            // Create new cluster node
            var newNodeDurableId = m_PresentationService.Create(
                m_selectedFlowline.Network, ModelItemType.Equipment,
                m_points1.Last(), false);

            // Set flag that prevents the node to be cleaned up automatically after reconnecting.
            // (which it's effectively left to be )
            m_StateService.SetInputContext(newNodeDurableId, this);

            AdjustNewCluster(m_selectedFlowline, extraFlowline, newNodeDurableId);
            ReconnectAfterSplit(extraFlowline.DurableId, newNodeDurableId);

            // Flowlines have been modified, so validate them
            rules.Add(new ElevationPointsAreUpToDateRule(m_selectedFlowline));
            rules.Add(new ElevationPointsAreUpToDateRule(extraFlowline));

            return rules;
        }

        private static Flowline CloneForSplit(INuTransaction t, Flowline flowline)
        {
            // Keep the old name for one flowline, and give the other one a different name
            string origName = flowline.Name;
            var extraFlowline = (Flowline)FacadeAccessor.CreateVersion(flowline.GetType(), flowline, Guid.NewGuid().ToString());
            extraFlowline.Name = origName + "_1";

            t.Lock(flowline);
            flowline.Name = origName + "_2";

            return extraFlowline;
        }

        private static void BreakFlowlineOwnership(INuTransaction t, IFlowline flowline)
        {
            // lock modified flowlines
            t.Lock(flowline);

            // If not detailed model, reset existing values as old calculations are based on the
            // geometry and will therefore be wrong and make no sense. It is up to the user afterwards
            // to correctly grab these values from the new geometry
            if (!flowline.DetailedModel)
            {
                flowline.HorizontalDistance = double.NaN;
                flowline.MeasuredDistance = double.NaN;
                flowline.ElevationDifference = double.NaN;
            }
            else
            {
                // if a detailed model, then we must wipe out any deviation surveys
                // however, only if NOT using GIS, because if using GIS the flowline deviation surveys
                // are controlled the cluster, and therefore we are wiping out someone else surveys
                if (!flowline.UseGISData)
                    FacadeAccessor.DeleteAll(flowline.DeviationSurveys);
            }

            if (!flowline.UseGlobalSettings)
                FacadeAccessor.DeleteAll(flowline.GeoSurveys);
        }

        private void CaptureConnectionInformationBeforeExecution()
        {
            var presentation = m_PresentationService.GetPresentation(m_selectedFlowline.DurableId);
            var connection = presentation.GetConnections().FirstOrDefault();
            if (connection == null)
            {
                return;
            }

            m_outletEquipmentDroid = connection.StartItemDroid;
            m_inletEquipmentDroid = connection.EndItemDroid;
            m_endPort = connection.EndItemPort;
        }

        /// <summary>
        /// Reconnect the original flowline to the new node and the new flowline to their original connected node(s)
        /// </summary>
        private void ReconnectAfterSplit(DurableId originExtraFlowline, DurableId newClusterNodeDroid)
        {
            // Connect the original flowline to the new node
            m_PresentationService.UpdateConnection(m_selectedFlowline.DurableId, newClusterNodeDroid,
                                                   ModelItemPort.NotSpecified,
                                                   ConnectionEndPointType.Start, null);

            // It does not matter which one of the two is connected to the target node
            m_PresentationService.UpdateConnection(originExtraFlowline, newClusterNodeDroid,
                                                   ModelItemPort.NotSpecified,
                                                   ConnectionEndPointType.End, null);

            if (m_inletEquipmentDroid != null)
            {
                m_PresentationService.UpdateConnection(originExtraFlowline, m_inletEquipmentDroid,
                    m_endPort, ConnectionEndPointType.Start, null);
            }
        }

        private void AdjustNewCluster(Flowline splitFlowline, Flowline newFlowline, DurableId newClusterNodeDroid)
        {
            // Adjust LinkLocation of both site and flowline
            var origStart = new Point(double.NaN, double.NaN);
            m_NetworkLayoutService.GetLinkLocation(splitFlowline, out var start, out var end);
            if (start.IsValid() && end.IsValid())
            {
                origStart = new Point(((start.X + end.X) / 2), ((start.Y + end.Y) / 2));
                m_NetworkLayoutService.SetLinkLocation(splitFlowline, start, origStart);
                m_NetworkLayoutService.SetLinkLocation(newFlowline, origStart, end);
            }

            // Pre-3.8 fallback - flowline does not have inlet/outlet
            if (m_inletEquipmentDroid == null || m_outletEquipmentDroid == null)
            {
                if (origStart.IsValid())
                {
                    m_NetworkLayoutService.SetNodeLocation(newClusterNodeDroid, origStart);
                }
                return;
            }

            // Present only after 3.8 - we need to ask the position service about both inlet and outlet in order to compute
            // where to place the new cluster (now site here from 3.9) in between (but unfortunately after the split!)
            var outletLocation = m_NetworkLayoutService.GetNodeLocation(m_outletEquipmentDroid, PositionType.CenterOnGlobe, false);
            var inletLocation = m_NetworkLayoutService.GetNodeLocation(m_inletEquipmentDroid, PositionType.CenterOnGlobe, false);

            if (!outletLocation.IsValid() || !inletLocation.IsValid())
            {
                return;
            }

            var newClusterPoint = new Point((outletLocation.X + inletLocation.X)/2, (outletLocation.Y + inletLocation.Y)/2);
            m_NetworkLayoutService.SetNodeLocation(newClusterNodeDroid, newClusterPoint);
        }
    }
}
