using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    internal static class IdTypePairExtensions
    {
        /// <summary>
        /// The model item the pair names, through the model item provider; None when there is
        /// no such model item.
        /// </summary>
        public static IStrictOption<ModelItem> ResolveModelItem(this IdTypePair idTypePair, IStatus status, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider)
        {
            var item = modelItemProvider.ResolveModelItem(idTypePair, provider, status);
            return item.IsSome && item.Value is ModelItem modelItem ? StrictOption.Some(modelItem) : StrictOption.None<ModelItem>();
        }
    }
}
