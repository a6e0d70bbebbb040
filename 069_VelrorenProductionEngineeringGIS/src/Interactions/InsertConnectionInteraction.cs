/*
 * Builds Flowline or Riser connections between endpoints picked on the drawing, with id, port and
 * point conversion from ConnectionInteractionBase. CanStart and CanEnd accept every endpoint,
 * while the port-aware checks ask the presentation service. End converts the drawn points, runs
 * the optional pre-create action, creates the connection and makes it the input context.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Common.Visualization;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;


namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
	public class InsertConnectionInteraction : ConnectionInteractionBase, IConnectionBuilderStrategy
	{
		public InsertConnectionInteraction(Network network, IVisualDictionary visualDictionary, ModelItemType modelItemType, IPresentationService presentationService, IStateService stateService, Action preCreateAction=null) : base(visualDictionary, presentationService)
		{
			this._modelItemType = modelItemType;
			this._network = network;
			this._stateService = stateService;
			this._preCreateAction = preCreateAction;
		}

		public bool CanEnd(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint from, IConnectionEndpoint to)
		{
			return true;
		}

		public bool CanEndWithPort(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint from, IConnectionEndpoint to)
		{
			// No start node (a null endpoint or a default Node) means the end point is checked as
			// if it were the start.
			bool noStartNode = from == null || from.Node == default(Id);
			bool result;
			if (noStartNode)
			{
				result = this.CanStartWithPort(to);
			}
			else
			{
				DurableId fromId;
				ModelItemPort fromPort;
				DurableId toId;
				ModelItemPort toPort;
				this.GetIdAndPorts(from, to, out fromId, out fromPort, out toId, out toPort);
				// Both ids and ports come from GetIdAndPorts, so this check uses the same values
				// End will use.
				result = this._presentationService.CanCompleteConnection(fromId, fromPort, toId, toPort, true);
			}
			return result;
		}

		public bool CanStart(IConnectionEndpoint from)
		{
			return true;
		}

		public bool CanStartWithPort(IConnectionEndpoint from)
		{
			DurableId itemId;
			this._visualDictionary.TryGetDurableId(from.Node, out itemId);
			// The port parameter is unboxed as a nullable ModelItemPort; when it is absent, -1
			// cast to ModelItemPort is passed on.
			ModelItemPort? port = (ModelItemPort?)(object)from.Port.Parameter;
			ModelItemPort valueOrDefault = port.HasValue ? port.GetValueOrDefault() : (ModelItemPort)(-1);
			return this._presentationService.CanStartConnection(itemId, valueOrDefault, true);
		}

		public void End(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint from, IConnectionEndpoint to, IDisposable finishedMarker)
		{
			var points2 = this.ConvertPoints(points);
			// If conversion leaves no points, the finished marker is disposed and nothing is
			// created or selected.
			if (!points2.Any<GeographicPoint>())
			{
				finishedMarker.Dispose();
			}
			else
			{
				if (this._preCreateAction != null)
				{
					this._preCreateAction();
				}
				DurableId fromId;
				ModelItemPort fromPort;
				DurableId toId;
				ModelItemPort toPort;
				this.GetIdAndPorts(from, to, out fromId, out fromPort, out toId, out toPort);
				// Stays null for any type other than Flowline or Riser; that null then goes to
				// SetInputContext.
				DurableId newState = null;
				if (this._modelItemType == ModelItemType.Flowline)
				{
					// The finished marker goes to the create call, which takes over disposing it.
					newState = this._presentationService.CreateFlowline(this._network, fromId, fromPort, toId, toPort, points2.ToArray(), finishedMarker);
				}
				else
				{
					if (this._modelItemType == ModelItemType.Riser)
					{
						newState = this._presentationService.CreateRiser(this._network, fromId, fromPort, toId, toPort, points2.ToArray(), finishedMarker);
					}
					else
					{
						// Types other than Flowline and Riser cannot be built here, so the marker
						// is disposed at once.
						finishedMarker.Dispose();
					}
				}
				this._stateService.SetInputContext(newState, this);
			}
		}

		public void Start(IConnectionEndpoint from)
		{
		}

		public void StyleConnection(Velroren.Production.Common.Visualization.Model.IConnection connection)
		{
			// The preview color comes from the model item type, so a Flowline and a Riser look
			// different while being drawn.
			connection.Color = PresentationHelper.GetBaseColor(this._modelItemType, true, false, false);
		}

		private readonly Network _network;

		private readonly ModelItemType _modelItemType;

		private readonly IStateService _stateService;

		private readonly Action _preCreateAction;
	}
}
