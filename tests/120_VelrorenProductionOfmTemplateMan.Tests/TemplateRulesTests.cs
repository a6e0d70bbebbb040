using System.Linq;
using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.TemplateManager.Model;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using Xunit;
using static Velroren.Production.Ofm.TemplateManager.Tests.TemplateFactory;

namespace Velroren.Production.Ofm.TemplateManager.Tests
{
    /// <summary>
    /// Editing a template's plans: the schedule rows follow the method, edits mark the template
    /// changed only where they are pushed to a forecast, and Undo goes back to the saved copy.
    /// </summary>
    public class TemplateRulesTests
    {
        [Fact]
        public void Switching_the_method_rebuilds_the_schedule_rows()
        {
            var template = new ForecastTemplateViewModel(OilTemplate("Base", 2), false, null);
            var plan = template.SelectedPlan;

            Assert.Equal("OIL", template.PhaseName);
            Assert.Equal(ForecastTypeOptions.Arps, plan.ForecastTypeOption);
            Assert.Same(plan, plan.Schedules[0]);
            Assert.Equal(new[] { 1L, 2L }, plan.Schedules.OfType<ForecastScheduleViewModel>().Select(s => s.Model.Index));

            plan.ForecastTypeOption = ForecastTypeOptions.Duong;
            Assert.Equal(ForecastMethod.Duong, plan.Model.Method);
            var row = Assert.IsType<ForecastScheduleViewModel>(plan.Schedules.Single(s => s != plan));
            Assert.Same(plan.ForecastModel.DuongPlan, row.MethodPlan);

            plan.ForecastTypeOption = ForecastTypeOptions.Arps;
            Assert.Equal(3, plan.Schedules.Count);
        }

        [Fact]
        public void Edits_mark_the_template_changed_only_in_the_edit_dialog_and_with_a_valid_option()
        {
            var stored = new ForecastTemplateViewModel(OilTemplate("Base", 1), false, "OIL");
            stored.SelectedPlan.IsMonthlyRates = false;
            Assert.False(stored.IsDirty);

            var edited = new ForecastTemplateViewModel(OilTemplate("Base", 1), false, "OIL") { IsEditDialog = true };
            edited.SelectedPlan.IsMonthlyRates = false;
            Assert.True(edited.IsDirty);

            // A calculated option with no calculated plan is not valid: nothing is marked.
            edited.IsDirty = false;
            edited.SelectedPlan.ForecastTypeOption = ForecastTypeOptions.Calculated;
            Assert.False(edited.SelectedPlan.ValidateOption);
            Assert.False(edited.IsDirty);
        }

        [Fact]
        public void Undo_goes_back_to_the_saved_copy()
        {
            var template = new ForecastTemplateViewModel(OilTemplate("Base", 2), false, "OIL");
            template.TemplateName = "Renamed";
            template.SelectedPlan.ForecastTypeOption = ForecastTypeOptions.SEPD;
            Assert.True(template.IsDirty);
            Assert.NotEqual(template.OriginalModel, template.Model);

            template.Undo();

            Assert.Equal("Base", template.TemplateName);
            Assert.Equal(template.OriginalModel, template.Model);
            Assert.Equal(ForecastTypeOptions.Arps, template.SelectedPlan.ForecastTypeOption);
            Assert.Null(template.LoadTemplatePlan("GAS"));
        }

        [Fact]
        public void Methods_and_editor_options_map_both_ways_and_ratio_methods_show_as_arps()
        {
            foreach (var option in new[] { ForecastTypeOptions.Arps, ForecastTypeOptions.Duong, ForecastTypeOptions.SEPD, ForecastTypeOptions.PowerLaw, ForecastTypeOptions.Calculated })
            {
                Assert.Equal(option, option.ToForecastMethod().ToForecastTypeOptions());
            }

            Assert.Equal(ForecastTypeOptions.Arps, ForecastMethod.Gor.ToForecastTypeOptions());
            Assert.Equal(ForecastMethod.StretchedExponential, ForecastTypeOptions.SEPD.ToForecastMethod());
        }

        [Fact]
        public void Template_file_keeps_phases_and_variables_by_name_and_every_segment()
        {
            var template = OilTemplate("Base", 2);
            template.OilPlan.ArpsPlan.SegmentDefinitions[1].SwitchRate = 12.5;

            var json = JsonConvert.SerializeObject(ForecastTemplateModel.ToModel(template));
            var model = JsonConvert.DeserializeObject<ForecastTemplateModel>(json);

            Assert.Equal("Base", model.TemplateName);
            Assert.Equal("OIL", model.OilPlan.PhaseName);
            Assert.Equal("Oil.Rate", model.OilPlan.ArpsPlan.RateVariableName);
            Assert.Null(model.GasPlan);
            var segments = model.OilPlan.ArpsPlan.SegmentDefinitions.Select(s => ArpsSegmentDefinitionModel.FromModel(null, s)).ToList();
            Assert.Equal(template.OilPlan.ArpsPlan.SegmentDefinitions, segments);
        }
    }
}
