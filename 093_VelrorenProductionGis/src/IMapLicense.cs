namespace Velroren.Production.Gis
{
    /// <summary>
    /// Actions for map license validation and checkout.
    /// 
    /// A map license is a license specfici to a session and that map.
    /// </summary>
    public interface IMapLicense
    {
        #region license
        /// <summary>
        /// Determines whether the specified object has license.
        /// </summary>
        /// <param name="licensedObject">The licensed object.</param>
        /// <param name="message">The message.</param>
        bool HasLicense(object licensedObject, out string message);

        /// <summary>
        /// Checks the out license.
        /// </summary>
        /// <param name="licensedObject">The licensed object.</param>
        /// <param name="message">The message.</param>
        bool CheckOutLicense(object licensedObject, out string message);

        /// <summary>
        /// Checks the out license.
        /// </summary>
        /// <param name="licensedObject">The licensed object.</param>
        /// <param name="message">The message.</param>
        bool CheckInLicense(object licensedObject, out string message);

        /// <summary>
        /// Determines whether the specified message has license.
        /// </summary>
        /// <param name="message">The message.</param>
        bool HasLicense(out string message);

        /// <summary>
        /// Checks the out license.
        /// </summary>
        /// <param name="message">The message.</param>
        bool CheckOutLicense(out string message);

        /// <summary>
        /// Checks the in license.
        /// </summary>
        /// <param name="message">The message.</param>
        bool CheckInLicense(out string message);
        #endregion
    }
}
