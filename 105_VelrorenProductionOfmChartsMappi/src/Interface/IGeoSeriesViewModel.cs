/*
 * Declares the contract for a map series view model. It exposes the series model, its layer and
 * the owning mapping view model, along with visibility and setup flags and category and variable
 * selections. It also offers operations to load data, set a display date, build a legend and react
 * to view changes.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Interface
{
    public interface IGeoSeriesViewModel : IOfmViewModel, IParentable, IRebuildSeriesData
    {
        GeoSeriesModel Model { get; }

        bool IsVisible { get; set; }

        string Name { get; }

        int Index { get; set; }

        List<EntityIdentifierViewModel> Categories { get; set; }

        DimensionsViewModel DimensionsViewModel { get; set; }

        MappingViewModel MappingViewModel { get; }

        GeoLayer Layer { get; }

        /// <summary>
        /// Settable callback that receives a series view model; an implementer holds whatever
        /// delegate the caller assigns, and as a reference type it may be null.
        /// </summary>
        Action<IGeoSeriesViewModel> RemoveEmptyRule { get; set; }
        IList<ContainerVariableViewModel> GetUniqueVariables();
        IList<ContainerVariableViewModel> Variables { get; set; }

        WellSymbolLocation SymbolLocation { get; set; }

        bool IsSetupVisible { get; set; }

        bool HasSetupOptions { get; }

        CompletionLabelType LabelNameType { get; set; }

        void UpdateSelectedPoints();

        EntityIdentifierViewModel SplitByCategory { get; }

        EntityIdentifierViewModel ExplodeByCategory { get; }

        bool DoNotSendCurrentDataMessage { get; set; }

        void LoadSeriesData();

        /// <summary>
        /// Takes a single DateTime, so callers pass one point in time rather than a range.
        /// </summary>
        void SetDisplayDate(DateTime date);

        LegendTitle GenerateSeriesLegend();

        string GetCompletionName(Api.Completion completion);

        void VisualMapChanged();

        void HandleViewSave();

        /// <summary>
        /// The signature matches PropertyChangedEventHandler, so this method can be subscribed
        /// directly to a PropertyChanged event.
        /// </summary>
        void DrawModePropertyChanged(object sender, PropertyChangedEventArgs e);
        VariableEntityData GetUniqueVariablesAndEntities();
    }
}
