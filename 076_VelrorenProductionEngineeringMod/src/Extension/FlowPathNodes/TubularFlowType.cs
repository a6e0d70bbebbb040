namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// Indicates how fluid is flowing in the tubular
    /// </summary>
    public enum TubularFlowType
    {
        /// <summary>
        /// No flow
        /// </summary>
        enNoFlow = 0,

        /// <summary>
        /// Flow through the tubular region
        /// </summary>
        enTubularFlow = 1,

        /// <summary>
        /// Flow through the Annular region
        /// </summary>
        enAnnularFlow = 2,

        /// <summary>
        /// Flow through both the tubular and Annular regions
        /// </summary>
        enCombinedFlow = 3,

        /// <summary>
        /// Flow through the annular region
        /// </summary>
        enAnnularFlowInnerOuter = 4,


        /// <summary>
        /// Flow through Tubing in Empty Casing well
        /// </summary>
        enTubularFlowNoTubing = 5
        
    }
}
