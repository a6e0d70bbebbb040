namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Specify the different Cutoff methods for Water cut
    /// </summary>
    public enum WaterCutCutOffMethodEnum
    {
        /// <summary>
        /// Precedence to the outer method
        /// </summary>
        UserSpecified,
        /// <summary>
        /// BraunerUllmanMethod has value 1, and UserSpecified is the zero default.
        /// </summary>
        BraunerUllmanMethod,
    }
}
