namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Link to the imported well head, if one was created.
    /// </summary>
    public interface IWellHeadImportResponse {
        IStrictOption<IWebApiLink> WellHeadLink { get; set; }
    }
}
