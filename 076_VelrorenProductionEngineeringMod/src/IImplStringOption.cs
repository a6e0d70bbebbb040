using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The object StringOption holds alphanumeric information about common features of a model.
    /// </summary>
    public interface IImplStringOption : IImplOption
    {
        /// <summary>
        /// This property represents string data associated to this data object.
        /// </summary>
        [DefaultValue("")]
        string Value { get; set; }
    }
}
