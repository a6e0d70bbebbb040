// Written for the build: the implementation class that BackPressureCompletionModelSeabedImplAccessor creates is missing. It is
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

    public class BackPressureCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplBackPressureCompletionModel
    {
        internal BackPressureCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BackPressureCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplBackPressureCompletionModel);

        public double ConstantC
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ConstantC"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ConstantC", value, false); }
        }

        public double SlopeN
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SlopeN"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SlopeN", value, false); }
        }

        bool IEquatable<IImplBackPressureCompletionModel>.Equals(IImplBackPressureCompletionModel other) => Equals((object)other);
    }
}
