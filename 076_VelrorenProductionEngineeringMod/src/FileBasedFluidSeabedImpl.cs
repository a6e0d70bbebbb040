// Written for the build: the implementation class that FileBasedFluidSeabedImplAccessor creates is missing. It is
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

    public abstract class FileBasedFluidSeabedImpl : FluidSeabedImpl, IImplFileBasedFluid
    {
        internal FileBasedFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal FileBasedFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplFileBasedFluid);

        public global::System.IO.Stream FluidData
        {
            get { return (global::System.IO.Stream)GetColumn(GetRootPart(EntityCreateOption.Never), "FluidData", typeof(global::System.IO.Stream)); }
        }

        public string FluidFileName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FluidFileName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FluidFileName", value, false, 0); }
        }

        bool IEquatable<IImplFileBasedFluid>.Equals(IImplFileBasedFluid other) => Equals((object)other);
    }
}
