// Written for the build: the implementation class that CheckValveSeabedImplAccessor creates is missing. It is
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

    public class CheckValveSeabedImpl : EquipmentSeabedImpl, IImplCheckValve
    {
        internal CheckValveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CheckValveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCheckValve);

        public static string ConvertToString(CheckValveOptions originalValue) => originalValue.ToString();

        public CheckValveOptions CheckValveSetting
        {
            get { return EnumHelper.FromString<CheckValveOptions>(GetString(GetRootPart(EntityCreateOption.Never), "CheckValveSetting")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CheckValveSetting", ConvertToString(value), false, 64); }
        }

        bool IEquatable<IImplCheckValve>.Equals(IImplCheckValve other) => Equals((object)other);
    }
}
