// Written for the build: the implementation class that CompressorSeabedImplAccessor creates is missing. It is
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

    public class CompressorSeabedImpl : PumpSeabedImpl, IImplCompressor
    {
        internal CompressorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CompressorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCompressor);

        public static string ConvertToString(PumpRoute originalValue) => originalValue.ToString();

        public bool HonourStonewallLimit
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "HonourStonewallLimit") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "HonourStonewallLimit", value ? 1 : 0, false); }
        }

        public bool IsReciprocating
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsReciprocating") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsReciprocating", value ? 1 : 0, false); }
        }

        public PumpRoute Route
        {
            get { return EnumHelper.FromString<PumpRoute>(GetString(GetRootPart(EntityCreateOption.Never), "Route")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Route", ConvertToString(value), false, 64); }
        }

        bool IEquatable<IImplCompressor>.Equals(IImplCompressor other) => Equals((object)other);
    }
}
