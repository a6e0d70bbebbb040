// Written for the build: the implementation class that ForchheimerCompletionModelSeabedImplAccessor creates is missing. It is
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

    public class ForchheimerCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplForchheimerCompletionModel
    {
        internal ForchheimerCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ForchheimerCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplForchheimerCompletionModel);

        public double CoefficientA
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CoefficientA"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CoefficientA", value, false); }
        }

        public double CoefficientF
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CoefficientF"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CoefficientF", value, false); }
        }

        bool IEquatable<IImplForchheimerCompletionModel>.Equals(IImplForchheimerCompletionModel other) => Equals((object)other);
    }
}
