// Written for the build: the implementation class that FetkovitchEquationModelSeabedImplAccessor creates is missing. It is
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

    public class FetkovitchEquationModelSeabedImpl : CompletionModelSeabedImpl, IImplFetkovitchEquationModel
    {
        internal FetkovitchEquationModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal FetkovitchEquationModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplFetkovitchEquationModel);

        public double AbsoluteOpenFlowPotential
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AbsoluteOpenFlowPotential"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AbsoluteOpenFlowPotential", value, false); }
        }

        public double NExponent
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "NExponent"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "NExponent", value, false); }
        }

        bool IEquatable<IImplFetkovitchEquationModel>.Equals(IImplFetkovitchEquationModel other) => Equals((object)other);
    }
}
