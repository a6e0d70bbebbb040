using Velroren.Production.Ofm.Charts.DeclineCurves.ForecastUpdate;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using Xunit;
using static Velroren.Production.Ofm.TemplateManager.Tests.TemplateFactory;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Tests
{
    /// <summary>
    /// The queued changes of a forecast that the plug-in fits itself, applied to its template as
    /// the forecast curve builder does before the fit.
    /// </summary>
    public class ForecastUpdateTests
    {
        [Fact]
        public void Qi_and_Di_set_by_the_user_are_pinned_in_the_plan_of_the_method()
        {
            var template = new ForecastTemplateViewModel(OilTemplate("Base", 1), false, "OIL");
            template.SelectedPlan.ForecastTypeOption = ForecastTypeOptions.PowerLaw;
            foreach (var update in new IForecastUpdated[] { new ParameterValueUpdate("qi", 800, 0), new ParameterValueUpdate("Di", 0.2, 0), new ParameterValueUpdate("Rate Limit", 5, 0) })
            {
                update.UpdateUnconventionalForecast(template);
            }

            var powerLaw = template.SelectedPlan.ForecastModel.PowerLawPlan;
            Assert.True(powerLaw.UseQi && powerLaw.UseDi);
            Assert.Equal(new[] { 800, 0.2, 5 }, new[] { powerLaw.Qi, powerLaw.Di, powerLaw.RateLimit });

            template.SelectedPlan.ForecastTypeOption = ForecastTypeOptions.SEPD;
            new ParameterValueUpdate("qi", 600, 0).UpdateUnconventionalForecast(template);
            Assert.True(template.SelectedPlan.ForecastModel.SepdPlan.UseQi);
            Assert.Equal(600, template.SelectedPlan.ForecastModel.SepdPlan.Qi);
        }
    }
}
