using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// Executes an operation
    /// </summary>
    public abstract class BatchExecutor
    {
        /// <summary>
        /// Executes the request
        /// </summary>
        /// <param name="recipe"></param>
        /// <param name="status"></param>
        /// <param name="ignorePossibleValuesCheck"></param>
        /// <returns></returns>
        public abstract bool Execute(IBatchData recipe, IStatus status, bool ignorePossibleValuesCheck);
    }
}
