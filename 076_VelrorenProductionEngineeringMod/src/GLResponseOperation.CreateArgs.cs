using Velroren.Production.EngineService.Simulation;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// GLResponse operation - Creator arguments for all concept creation methods.
    /// IT'S IMPORTANT TO MAINTAIN THESE ARGUMENTS IN CASE OF INTERFACE INHERITANCE
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GLResponseOperation
    {
        [ExcludeFromCodeCoverage]
        public class GLResponseOperationCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
    }
}
