// Written for the build: the implementation class that ExpanderSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class ExpanderSeabedImpl : PumpSeabedImpl, IImplExpander
    {
        internal ExpanderSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ExpanderSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplExpander);

        public static string ConvertToString(PumpRoute originalValue) => originalValue.ToString();

        public PumpRoute Route
        {
            get { return EnumHelper.FromString<PumpRoute>(GetString(GetRootPart(EntityCreateOption.Never), "Route")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Route", ConvertToString(value), false, 64); }
        }

        bool IEquatable<IImplExpander>.Equals(IImplExpander other) => Equals((object)other);
    }
}
