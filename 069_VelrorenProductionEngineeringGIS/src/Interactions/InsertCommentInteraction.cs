/*
 * Creates a Comment at the clicked position in the given network and makes the new item the input
 * context. The optional pre-create action runs before creation.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Common.Visualization;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
	public class InsertCommentInteraction : IInsertNodeStrategy
	{
		public InsertCommentInteraction(Network network, IPresentationService presentationService, IStateService stateService, Action preCreateAction)
		{
			this._network = network;
			this._presentationService = presentationService;
			this._stateService = stateService;
			this._preCreateAction = preCreateAction;
		}

		public bool Execute(IMouseEventInfo info)
		{
			if (this._preCreateAction != null)
			{
				this._preCreateAction();
			}
			// The click's model X and Y are passed on as a GeographicPoint.
			DurableId newState = this._presentationService.Create(this._network, ModelItemType.Comment, new GeographicPoint(info.ModelPosition.X, info.ModelPosition.Y), true);
			this._stateService.SetInputContext(newState, this);
			// Reports success on every call; failures are not checked here.
			return true;
		}

		private readonly Network _network;

		private readonly IPresentationService _presentationService;

		private readonly IStateService _stateService;

		private readonly Action _preCreateAction;
	}
}
