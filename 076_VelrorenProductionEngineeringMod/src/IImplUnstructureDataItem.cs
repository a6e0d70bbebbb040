using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class to store a data item using a dictionary key
    /// </summary>
    public interface IImplUnstructureDataItem : IImplDataItem
    {
        /// <summary>
        /// Key used to find this item's value. It defaults to empty, so an unset item shares the
        /// empty key with every other unset item.
        /// </summary>
        [DefaultValue("")]
        string DictionaryKey { get; set; }

    }
}
