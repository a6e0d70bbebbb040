namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    #region using

    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    #endregion using

    /// <summary>
    /// 	Provides a mechanism for releasing all the resources that allow engine result analysis
    /// </summary>
    /// <remarks>
    /// 	On instantiation from a StandardResultAnalyzer instance, this interface will offer any and all references related
    /// 	to the currently running DataAnalysis engine process.
    /// </remarks>
    public interface IAnalysisResult : IDisposable
    {
        #region Public

        /// <summary>
        /// 	Clears any and all memory resources related to the currently running DataAnalysis engine process
        /// </summary>
        void Clear();

        /// <summary>
        /// Profiles paired with their names, taken from the running analysis; they are only valid
        /// until Clear or Dispose is called.
        /// </summary>
        IEnumerable<KeyValuePair<string, ResultProfile>> ResultProfileMap { get; }
        #endregion Public
    }
}
