using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    /// <summary>
    /// Object containing Variables
    /// </summary>
    public class Variables
    {
        /// <summary>
        /// Gets or sets the general variables
        /// </summary>
        public IEnumerable<VariableInfo> VariablesInfo { get; set; }
        /// <summary>
        /// Gets or sets the optimizer variables
        /// </summary>
        public IEnumerable<VariableInfo> OptimizerVariablesInfo { get; set; }
    }
}
