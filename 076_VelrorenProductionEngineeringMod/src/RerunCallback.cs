using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// This delegate to provide the callback method for computed rerun result
    /// </summary>
    /// <param name="rerunResult">The rerun result</param>
    [Serializable]
    public delegate void RerunCallback(RerunResult rerunResult);
}
