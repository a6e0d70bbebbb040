namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    /// <summary>
    /// Different types for curves to be displayed by default.
    /// </summary>
    public enum BoolTypesEnum
    {
        /// <summary>
        /// Yes is 0, so a default-initialized value reads as Yes.
        /// </summary>
        Yes = 0,
        No = 1
    }
}
