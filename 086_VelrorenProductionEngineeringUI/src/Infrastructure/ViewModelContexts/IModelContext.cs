/*
 * Model context keyed by a DurableId, with a validity flag and a view-creation call that takes an
 * Action.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    public interface IModelContext
    {
        DurableId DurableId { get; }

        bool DurableIdValid { get; }

        void CreateView(Action action);
    }
}
