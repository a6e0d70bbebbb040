#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.TemplateManager;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
#endregion

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    public partial class DcaViewModel : GraphViewModelBase
    {
        public void UpdateCases()
        {
            if (DeclineCurvesAnalysis.ForecastService == null) return;
            Cases = DeclineCurvesAnalysis.ForecastService.ForecastCases.Select(x => new DcaCaseViewModel(x)).OrderBy(x => x.Name).ToList();
        }


        public void UpdateUnits()
        {

        }

        public void LoadForecastPhases()
        {
            if (DeclineCurvesAnalysis.ForecastService == null) return;
            ForecastPhases = DeclineCurvesAnalysis.ForecastService.ForecastPhases;
        }

        public void UpdatePhases()
        {
            if (DeclineCurvesAnalysis.ForecastService == null) return;
            var availablePhases = DeclineCurvesAnalysis.ForecastService.ForecastPhases.Where(x => x.CanBeUsed);
            Phases = availablePhases.Select(x => new DcaPhaseViewModel(x)).ToList();
            Phases = phases;
            LoadForecastPhases();
        }

        private void UpdateTemplates(bool forceUpdate)
        {
            // If forceUpdate is false, and we already have a templates then return
            if (forceUpdate == false && ForecastTemplates != null) return;

            // Otherwise load or reload the templates
            LoadTemplates();
        }

        private void ReplaceTemplate(string oldName, string newName)
        {
            // Update the viewmodels.
            foreach (ForecastTemplateViewModel viewModel in ForecastTemplates)
            {
                if (viewModel.TemplateName == oldName)
                    viewModel.TemplateName = newName;
            }

            // Update the affected inputs
            foreach (DcaInput dcaInput in DcaInputs)
            {
                if (dcaInput.TemplateName == oldName)
                    dcaInput.TemplateName = newName;
            }
        }

        private void LoadTemplates()
        {
            // Load templates
            List<Api.Dca.ForecastTemplate> templates;
            if (DataChartControl.PluginService.ReadTemplatesFromDb(out templates) == false)
            {
                return;
            }
            var viewmodels = new List<ForecastTemplateViewModel>();
            foreach (var template in templates)
            {
                var viewmodel = new ForecastTemplateViewModel(template, false, "OIL");
                viewmodels.Add(viewmodel);
            }

            ForecastTemplates = viewmodels.OrderBy(x => x.TemplateName).ToList();
        }
        protected void YAxesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SplitByCategory":
                case "XAxisType":
                case "IsCompare":
                    BuildMultiCharts(false);
                    break;
                case "IsYAxisVisible":
                case "Curves":
                case "EntityIdentifierList":
                    BuildMultiCharts(true);
                    break;
                case "XVariableViewModel":
                    UpdateLineChart();
                    break;
                case "ColorByVariable":
                case "SizeByVariable":
                    GenerateCurveLegend();
                    break;
                case "IsCurveVisible":
                    DeclineCurveHelper.RefreshAllCurves(MultiChartViewModels);
                    break;

            }
        }
        public void UpdateLineChart()
        {
            BuildDcaInputs();
            BuildMultiCharts(false);
        }


        private void XAxis_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        public void SetFirstYAxisVisibility()
        {
            if (YAxes.Count == 1)
            {
                IYAxisViewModel yAxis = YAxes.Last() as IYAxisViewModel;
                if (yAxis != null)
                    yAxis.IsYAxisVisible = true;
            }
        }
        private void PrepareDcaCommands()
        {

            OpenDcaInputsCommand = new RelayCommand((x) =>
            {
                // Reset 
                foreach (var viewModel in Cases)
                {
                    viewModel.IsSelected = false;
                }
                foreach (var viewModel in Phases)
                {
                    viewModel.IsSelected = false;
                }

                // Reset templates to unselected.
                foreach (var viewModel in ForecastTemplates)
                {
                    viewModel.IsSelected = false;
                }

                var selectedCase = Cases.FirstOrDefault(c => c.Name == DataChartControl.ForecastService.GetCurrentCase().Name);
                var firstCase = Cases.FirstOrDefault();

                if (selectedCase != null)
                {
                    selectedCase.IsSelected = true;
                }
                else if (firstCase != null)
                {
                    firstCase.IsSelected = true;
                }

                var firstPhase = Phases.FirstOrDefault();
                if (DcaModel.ChartEntities.Any(c =>
                {
                    var dcaInput = ((ChartEntity)c).DcaInput;
                    return dcaInput != null && dcaInput.PhaseName == firstPhase?.Name;
                }))
                {
                    foreach (var phase in Phases)
                    {
                        phase.IsSelected = false;
                    }
                }
                else if (firstPhase != null)
                {
                    if (!YAxes.Any(a => ((IYAxisViewModel)a).CurveContainers.Count > 0))
                    {
                        firstPhase.IsSelected = true;
                    }

                }

                // Only select a single template by default.
                var selectedTemplate = ForecastTemplates.FirstOrDefault();
                if (selectedTemplate != null)
                    selectedTemplate.IsSelected = true;

                if (!EntitySelectorViewModel.SelectedEntities.Any())
                {
                    var firstCategory = EntitySelectorViewModel.RootsNodes.FirstOrDefault(e => e.DisplayName == "Current");
                    if (firstCategory == null) return;
                    firstCategory.IsSelected = true;
                    EntitySelectorViewModel.AddOrRemoveFromSelectedCategoriesCommand.Execute(firstCategory);
                }
            });
            AddDcaInputsCommand = new RelayCommand(x =>
            {
                SummaryGridString = null;
                BuildDcaInputs();
                BuildMultiCharts(true);
            });
            DeleteDcaInputCommand = new RelayCommand(x =>
            {
                DcaInput input = x as DcaInput;
                if (input == null)
                    return;

                // Remove from cases/phases
                DcaInputsRemove(input);

                // Remove from chart entities.
                ChartEntity entityToRemove = DcaModel.ChartEntities.FirstOrDefault(c => ((ChartEntity)c).DcaInput == input) as ChartEntity;
                if (entityToRemove != null)
                {
                    ChartEntitiesRemove(entityToRemove);
                }

                SummaryGridString = null;
                BuildMultiCharts(true);
            });
            ResetDcaResultCommand = new RelayCommand(x =>
            {
                var c = (x as ForecastParameterRowContainer)?.Container;
                if (c == null) return;

                // Clear out our current cache.
                c.DcaSummaryResult.Results.ResetDeclineUpdatedParameters();
                c.DcaSummaryResult.Results.ForceToDefault();
                DeclineCurveHelper.ResetDcaWorkingParameters(new List<DcaCurveContainer>() { c }, true);

                foreach (var chart in View.Charts.chartDictionary.Values)
                {

                    chart.ClearCache();
                }
                
                FullRebuild();
            });

            SaveDcaResultCommand = new RelayCommand(x =>
            {
                var row = (ForecastParameterRowContainer)x;
                if (row?.Container == null)
                {
                    return;
                }

                row.Container.SelectedSaveOption = DeclineCurveHelper.ToAlgorithm(row.DcaType);
            });

            AddVariableToSpreadsheetCommand = new RelayCommand(x =>
            {
                if(!(x is VariableSelectorViewModel variableSelector))
                {
                    return;
                }

                if(!variableSelector.SelectedVariables.Any())
                {
                    return;
                }                           
                var variables = variableSelector.SelectedVariables;
                var immutable = Variables.ToBuilder();
                foreach(var v in variables)
                {
                    var conVariable = new ContainerVariableViewModel(v);
                    immutable.Add(conVariable);
                }
                Variables = immutable.ToImmutable();
                RebuildSeriesData();
                
            });
            RemoveVariableToSpreadsheetCommand = new RelayCommand(x =>
            {
                if(!(x is ContainerVariableViewModel containerViewModel))
                {
                    return;
                }
                

                Variables = Variables.Remove(containerViewModel);
                RebuildSeriesData();
            });
            OpenVariableSpreadsheetCommand = new RelayCommand(x =>
            {
                if(!(x is VariableSelectorViewModel variableSelector))
                {
                    return;
                }
                variableSelector.ClearSelectedVariables();
            });
            UpdateRowSelectionCommand = new RelayCommand(x =>
            {
                UpdateSchedules(false);
            });
        }

        private void BuildDcaInputs()
        {
            if (Cases == null) return;
            if (Phases == null) return;
            if (ForecastTemplates == null) return;
            if (EntitySelectorViewModel?.SelectedEntities == null) return;

            if (ForecastTemplates.Count == 0)
            {
                CreateDefaultTemplate();
            }

            foreach (var forecastCase in Cases)
            {
                if (forecastCase.IsSelected == false) continue;
                var dcaInputs = new List<DcaInput>();
                foreach (var forecastPhase in Phases)
                {
                    if (forecastPhase.IsSelected == false) continue;
                    foreach (var forecastEntity in EntitySelectorViewModel.SelectedIndividualEntities)
                    {
                        if ( forecastEntity == null) continue;
                        // don't add an input if the entity is None.
                        if (forecastEntity.IsCurrentEntity == false && VariableHelper.IsNone(forecastEntity.EntityName))
                            continue;

                        foreach (var forecastTemplate in ForecastTemplates)
                        {
                            if (forecastTemplate.IsSelected == false) continue;
                            var inputName = forecastCase.Name + "|" + forecastPhase.Name + "|" + forecastEntity.EntityName + "|" + forecastTemplate.TemplateName;

                            if (dcaInputDictionary.TryGetValue(inputName, out var dcaInput) == false)
                            {
                                var templateCopy = new ForecastTemplateViewModel(forecastTemplate.Model, false, forecastPhase.Name);
                                templateCopy.SelectedPlan = templateCopy.LoadTemplatePlan(forecastPhase.Name.ToUpper());
                                dcaInput = new DcaInput()
                                {
                                    CaseName = forecastCase.Name,
                                    PhaseName = forecastPhase.Name,
                                    Entity = forecastEntity,
                                    PhaseType = forecastPhase.PhaseType.ToString(),
                                    TemplateName = forecastTemplate.TemplateName,
                                    Template = templateCopy
                                };
                                dcaInputDictionary.Add(inputName, dcaInput);
                            }

                            if (dcaInputs.Contains(dcaInput) == false)
                            {
                                dcaInputs.Add(dcaInput);
                            }
                        }
                    }
                }

                List<ForecastTemplateViewModel> templatesWithMissingAssociations = dcaInputs.Select(x => x.Template).ToList();

                foreach (var dcaInput in dcaInputs)
                {
                    // check to see if there are any null associations
                    if (IsMissingTemplateAssociation(dcaInput) == true)
                    {
                        // did not have an association
                        // Opened the association dialog

                        AssociationDialog dialog = new AssociationDialog(new TemplateManagerViewModel(dcaInput.Template))
                        {
                            ShowInTaskbar = false,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner,
                            Topmost = true
                        };
                        WindowInteropHelper helper = new WindowInteropHelper(dialog);
                        helper.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                        try
                        {
                            dialog.ShowDialog();
                            if (dialog.DialogResult == true)
                            {
                                // Update each template with the new information.
                                foreach (var templateInputToUpdate in templatesWithMissingAssociations)
                                {
                                    foreach (var plan in templateInputToUpdate.PlanDictionary.Values)
                                    {
                                        if (plan.PhaseName != dcaInput.Template.SelectedPlan.PhaseName) continue;

                                        plan.DcaTypeOption = 0;
                                        if (!ReferenceEquals(plan, dcaInput.Template.SelectedPlan))
                                        {
                                            plan.RateVariableName = dcaInput.Template.SelectedPlan.RateVariableName;
                                            plan.CumVariableName = dcaInput.Template.SelectedPlan.CumVariableName;
                                        }
                                    }
                                }

                                if (TemplateManagerAnalysis.PluginService.SaveTemplateToDb(dcaInput.Template.Model) ==
                                    false)
                                {
                                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog(
                                        "Unable to save template, Press OK to continue.", "Api Error");
                                }
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }

                foreach (var dcaInput in dcaInputs)
                {
                    // See if an entity exists, and if not add it.
                    if (DcaModel.ChartEntities.FirstOrDefault(c =>
                        {
                            var existingInput = ((ChartEntity)c).DcaInput;
                            return existingInput != null && existingInput.ToDisplayString() == dcaInput.ToDisplayString();
                        }) == null)
                    {
                        ChartEntity chartEntity = new ChartEntity(ChartEntityType.Forecast.ToString(), dcaInput);
                        ChartEntitiesAdd(chartEntity);
                        // this method call also ensures that we don't add duplicates in the DcaInput list
                        DcaInputsAdd(dcaInput);
                    }
                   
                }
            }
        }
        private void CreateDefaultTemplate()
        {
            // Create a default template if it does not exist.
            var template1 = ForecastExtensions.BuildDefaultTemplate("Forecast Template");

            if (template1 == null)
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Missing Api Default Template", "Api Error");
                return;
            }

            var viewModel = new ForecastTemplateViewModel(template1, false, "OIL");
            if (TemplateManagerAnalysis.PluginService.SaveTemplateToDb(template1) == false)
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
            }
            viewModel.IsDirty = false;
            UpdateTemplates(true);
        }

        private bool IsMissingTemplateAssociation(DcaInput input)
        {            
            // check if either is null or empty
            if (string.IsNullOrEmpty(input.Template.SelectedPlan.RateVariableName) || string.IsNullOrEmpty(input.Template.SelectedPlan.CumVariableName))
                return true;
            
            // check if either is none?
            if (VariableHelper.IsNone(input.Template.SelectedPlan.RateVariableName) || VariableHelper.IsNone(input.Template.SelectedPlan.CumVariableName))
                return true;
            
            // if it made it this far then we have definitely got associations
            return false;
        }

        public List<EntityIdentifier> GetEntityIdentifiers(IEnumerable<EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            List<EntityIdentifier> retValues = new List<EntityIdentifier>();
            if (entityNodes == null || categories == null)
                return retValues;

            var entityInfos = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();
            entityInfos.AddRange(categories.Select(ConstructIdentifierFromCategory));
            foreach (var entityInfo in entityInfos.ToList())
            {
                retValues.Add(entityInfo.OfmModel as EntityIdentifier);
            }
            return retValues;
        }
    }
}
