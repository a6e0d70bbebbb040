namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces
{
    /// <summary>
    /// This class is used to manage translation between UI and engine names of the flow correlations
    /// </summary>
    public interface IFlowCorrelationsDisplayService
    {
        /// <summary>
        /// Get the name of the flow correlation that is displayed in the UI given the internal display name
        /// <param name="internalDisplayName">Name of the flow correlation in the internal display</param>
        /// <param name="isHorizontal">Flag indicating the current Flow Equipment has its direction Horizontal or not</param>
        string GetUiDisplayName(string internalDisplayName, bool isHorizontal);

        /// <summary>
        /// Get the internal display value of the flow correlation that is displayed in the UI
        /// <param name="uiDisplayName">Name of the flow correlation in the UI display</param>
        /// <param name="isHorizontal">Flag indicating the current Flow Equipment has its direction Horizontal or not</param>
        string GetInternalDisplayName(string uiDisplayName, bool isHorizontal);
    }
}
