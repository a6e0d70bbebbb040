/*
 * A Y axis collection that is both a non-generic IList and a sequence of view models, with
 * notification, disposal, change handlers and commands. Only DeleteYAxisCommand can be replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using IOfmViewModel = Velroren.Production.Ofm.Common.ViewModels.IOfmViewModel;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IYAxisCollectionViewModel : System.Collections.IList, IDisposableObject, IDisposable, INotifyPropertyChanged, IEnumerable<IOfmViewModel>
    {
        /// <summary>
        /// The default of true is compiled into each caller, so changing it takes effect only when
        /// callers are rebuilt.
        /// </summary>
        void ClearViewModelCollection(bool remove = true);

        void HandleEntitiesChanged();
        void HandleVariablesChanged();

        ICommand AddYAxisCommand { get; }

        ICommand DeleteYAxisCommand { get; set; }

        ICommand OpenVariableSelectorCommand { get; }

        ICommand OpenEntitySelectorCommand { get; }
        
        ICommand AddEntitiesToSelectedCurveContainerCommand { get; }

        ICommand UpdateDimensionsCommand { get; }
    }
}
