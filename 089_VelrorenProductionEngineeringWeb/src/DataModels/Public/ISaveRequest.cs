/*
 * Input to Save, giving only the URL to save the file to.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface ISaveRequest {
        /// <summary>
        /// SaveFileURL.
        /// </summary>
        string SaveFileURL { get; }
    }
}
