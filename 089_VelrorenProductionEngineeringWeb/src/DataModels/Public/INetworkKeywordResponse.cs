namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// Represents the input file for input creation in addition to the source to input mapping.
    /// </summary>
    /// <remarks>
    ///     In case of offshore, only one file will refer to the main input file.
    ///     In case of On Shore, the content of the Keyword File will refer to one of 4 types of files
    ///     Assembly, Network, PVT, or WellCurves
    /// </remarks>
    public interface INetworkKeywordResponse {
        /// <summary>
        /// Gets the Base uri of the reponse.
        /// </summary>
        Uri BaseUri { get; }

        /// <summary>
        /// Gets the references that map the source of input the that input keyword, if available.
        /// </summary>
        IEnumerable<IKeywordInfo> KeywordInfo { get; }

        /// <summary>
        /// Gets the Network keyword files.
        /// </summary>
        IEnumerable<IKeywordFile> KeywordFiles { get; }

        /// <summary>
        /// Gets the well curve PST content map.
        /// </summary>
        Dictionary<Uri, string> WellCurvesPstContentMap { get; }
    }
}
