/*
 * Turns clicks on a type-well data chart into entity selection while the interaction service is
 * active. Setting IsEnabled to true on a XamDataChart hooks handlers once. Mouse enter and leave
 * both ask the chart model to refresh its interaction state. A left click on a curve's series
 * updates the workspace's current entities, flips the curve's IsSelected flag and then asks the
 * model to update its curve selections.
 */
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    public class InteractionPickBehavior : DependencyObject
    {
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(InteractionPickBehavior),
            new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// A per-chart marker that records that the handlers were added, so enabling the property
        /// again does not hook them twice.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached(
            "IsAttached",
            typeof(bool),
            typeof(InteractionPickBehavior),
            new PropertyMetadata(false));

        private static IInteractionService InteractionService => OfmServices.InteractionService;
        private static IWorkspaceFacade WorkspaceFacade => OfmServices.WorkspaceFacade;

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Change toggle.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            var xmDataChart = d as XamDataChart;
            // Elements that are not data charts are ignored and never marked.
            if (xmDataChart == null)
            {
                return;
            }

            // Disabling the property leaves the handlers in place; each handler checks
            // GetIsEnabled itself.
            if (!(bool)et.NewValue || (bool)xmDataChart.GetValue(IsAttachedProperty))
            {
                return;
            }

            xmDataChart.SetValue(IsAttachedProperty, true);

            // The enter and leave handlers do the same thing: let the model recompute whether
            // interaction applies.
            xmDataChart.MouseEnter += (x, y) =>
            {
                var typePelriTecModel = xmDataChart.DataContext as TypePelriTecModel;
                if (typePelriTecModel == null || !GetIsEnabled(xmDataChart))
                {
                    return;
                }

                typePelriTecModel.RefreshIsInteractionActivated();
            };

            xmDataChart.MouseLeave += (x, y) =>
            {
                var typePelriTecModel = xmDataChart.DataContext as TypePelriTecModel;
                if (typePelriTecModel == null || !GetIsEnabled(xmDataChart))
                {
                    return;
                }

                typePelriTecModel.RefreshIsInteractionActivated();
            };

            xmDataChart.SeriesMouseLeftButtonDown += (s, e) =>
            {
                if (!GetIsEnabled(xmDataChart) || !InteractionService.IsActivated)
                {
                    return;
                }

                var typePelriTecModel = xmDataChart.DataContext as TypePelriTecModel;
                // With no model, or a locked one, the click is swallowed so it does not select
                // anything.
                if (typePelriTecModel == null || typePelriTecModel.IsLocked)
                {
                    e.Handled = true;
                    return;
                }

                // Only scatter line series whose Tag is a TypeCurveViewModel can change selection.
                var curveViewModel = (e.Series as ScatterLineSeries)?.Tag as TypeCurveViewModel;
                if (curveViewModel != null)
                {
                    // This runs before IsSelected is flipped, because multi-selection uses the old
                    // value: a selected curve's entity is removed, and an unselected one is added.
                    AddLineEntitiesToCurrentEntities(curveViewModel);
                    curveViewModel.IsSelected = !curveViewModel.IsSelected;
                    e.Handled = true;
                }

                // This runs after any click that passed the guards, even when no curve matched.
                typePelriTecModel.UpdateCurveSelections(typePelriTecModel.IsLocked);
            };
        }

        private static void AddLineEntitiesToCurrentEntities(TypeCurveViewModel curveViewModel)
        {
            // Curves without an entity leave the workspace unchanged.
            if (curveViewModel?.EntityPair?.Entity == null)
            {
                return;
            }

            Entity entity = curveViewModel.EntityPair.Entity;
            if (InteractionService.IsSingleSelection)
            {
                // Single selection replaces the current entity whatever the curve's selection
                // state; if neither mode is on, nothing changes.
                WorkspaceFacade.SetCurrentEntity(entity);
            }
            else if (InteractionService.IsMultiSelection)
            {
                if (curveViewModel.IsSelected)
                {
                    WorkspaceFacade.RemoveFromCurrentEntity(entity);
                }
                else
                {
                    WorkspaceFacade.AddToCurrentEntity(entity);
                }
            }
        }
    }
}
