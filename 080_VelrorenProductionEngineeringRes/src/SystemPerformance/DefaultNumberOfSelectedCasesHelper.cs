using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>How many sensitivity cases the results select at first (application setting "DefaultNumberOfSelectedCases", else 1).</summary>
    public static class DefaultNumberOfSelectedCasesHelper
    {
        public static int GetValue()
        {
            return int.TryParse(ApplicationConfig.GetConfig("DefaultNumberOfSelectedCases"), out var value) && value > 0 ? value : 1;
        }
    }
}
