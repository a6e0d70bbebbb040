namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Redesign Enum Types
    /// </summary>
    public enum RedesignEnumType
    {
        /// <summary>
        /// Option not selected
        /// </summary>
        None = 0,
        /// <summary>
        /// Only throw catcher depth can be changed
        /// </summary>
        DepthOnly = 1,
        /// <summary>
        /// Throw-catcher depth and temperature can be changed
        /// </summary>
        DepthAndTemperature,
        /// <summary>
        /// Throw-catcher depth and temperature can be changed.
        /// </summary>
        DepthAndTemperatureAndValve,
        /// <summary>
        /// Throw-catcher depth can be changed.
        /// </summary>
        DepthAndValve,
        /// <summary>
        /// Only Throw-catcher Valves can be changed
        /// The Find Depth & Find Tag Temp will be false
        /// Depth matching Throw-catcher will be selected
        /// </summary>
        ValveOnly,
    }
}
