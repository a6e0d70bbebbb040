// Written for this build: the first commit's type-well chart names this analysis (its inspector
// shows the analysis's image) but no part holds it. It is the chart's plug-in: its saved chart, its
// view and view model, and the workspace changes it follows.
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.TypeWell.Inspector;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Charts.TypeWell.View;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;

namespace Velroren.Production.Ofm.Charts.TypeWell
{
    /// <summary>
    /// The type-well chart: the P10/P50/P90 type curves of a set of wells. Data changes in the
    /// workspace (wells, variables, categories, filters) rebuild it unless it is locked.
    /// </summary>
    [OfmAnalysis("Type Well", "", "", "", "Velroren.Production.Ofm.Charts.TypeWell.Properties.Resources/Line_Large", "Velroren.Production.Ofm.Charts.TypeWell.Properties.Resources/Line", AnalysisInstances.Multiple)]
    public class TypeWellAnalysis : Analysis<TypeWellAnalysis>
    {
        private TypePelriTec view;
        private TypePelriTecModel viewModel;

        static TypeWellAnalysis()
        {
            TypeWellGadgetsRegister.Register();
        }

        public TypeWellAnalysis()
        {
            TypeWell = new TypeWellModel();
        }

        public TypeWellModel TypeWell
        {
            get => GetPropertyValue<TypeWellModel>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder<TypeWellAnalysis> typeBuilder)
        {
            typeBuilder
                .AddProperty(x => x.TypeWell)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            view = new TypePelriTec();
            return viewHandleBuilder.SetUIElementHandle(view);
        }

        /// <summary>CreateView must have run before this: the view model is attached to the view here.</summary>
        protected override void Initialize(IStatus status)
        {
            viewModel = new TypePelriTecModel(TypeWell) { AssociatedAnalysis = this };
            view.ViewModel = viewModel;
            viewModel.FullRefresh();

            foreach (var path in new[] { "\\Variable", "\\Completion", "\\Category", "\\CategoryValue", "\\Unit", "\\Multiplier", "\\FilterArchive" })
            {
                SubscribeToNotifications(x => Refresh(), path, ChangeAction.AllEvents);
            }
        }

        private void Refresh()
        {
            if (viewModel != null && !viewModel.IsDisposed && !viewModel.IsLocked)
            {
                viewModel.FullRefresh();
            }
        }

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            // The current entity is one of the chart's sources, so the wells may change with it.
            Refresh();
            viewModel?.UpdateCurveSelections(viewModel.IsLocked);
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            Refresh();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            viewModel?.UpdateCurveSelections(viewModel.IsLocked);
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            view = null;
        }
    }
}
