/*
 * Keeps a collection of ResultVariableViewModel objects in step with an observable stream of
 * ResultVariableInfo collection events. Each incoming item is turned into a view model by
 * ResultVariableInfoToResultVariableViewModelConverter. The two constructors differ only in
 * whether the caller supplies the scheduler or one is built on the given dispatcher at Normal
 * priority.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System;
    using System.Reactive.Linq;
    using System.Windows.Threading;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
    using Velroren.Production.Engineering.UI;

    /// <summary>
    ///   A synchronized observable collection of <see cref = "ResultVariableViewModel" /> objects.
    /// </summary>
    public class ResultVariableCollection : SynchronizedCollection<ResultVariableInfo, ResultVariableViewModel>
    {
        public ResultVariableCollection(IThreadLockedScheduler scheduler, IObservable<ICollectionEvent<ResultVariableInfo>> observable, Dispatcher dispatcher)
            : base(scheduler, observable, x => new ResultVariableInfoToResultVariableViewModelConverter().Convert(x))
        {
        }

        public ResultVariableCollection(IObservable<ICollectionEvent<ResultVariableInfo>> observable, Dispatcher dispatcher)
            : base(new ThreadLockedScheduler(dispatcher, DispatcherPriority.Normal), observable, x => new ResultVariableInfoToResultVariableViewModelConverter().Convert(x))
        {
        }
    }
}
