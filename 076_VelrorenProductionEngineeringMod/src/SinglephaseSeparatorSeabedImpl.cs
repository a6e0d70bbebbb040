// Written for the build: the implementation class that SinglephaseSeparatorSeabedImplAccessor creates is missing. It is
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

    public class SinglephaseSeparatorSeabedImpl : EquipmentSeabedImpl, IImplSinglephaseSeparator
    {
        internal SinglephaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SinglephaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSinglephaseSeparator);

        public double Efficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Efficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Efficiency", value, false); }
        }

        public FluidType SeparatedFluid
        {
            get { return (FluidType)GetInt(GetRootPart(EntityCreateOption.Never), "SeparatedFluid"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SeparatedFluid", (int)value, false); }
        }

        bool IEquatable<IImplSinglephaseSeparator>.Equals(IImplSinglephaseSeparator other) => Equals((object)other);
    }
}
