// Written for the build: the implementation class that TwoPhaseSeparatorSeabedImplAccessor creates is missing. It is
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

    public partial class TwoPhaseSeparatorSeabedImpl : EquipmentSeabedImpl, IImplTwoPhaseSeparator
    {
        // The enum's name, as the accessor's query criteria compare it.
        public static string ConvertToString<TEnum>(TEnum value) where TEnum : struct
        {
            return value.ToString();
        }

        internal TwoPhaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal TwoPhaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplTwoPhaseSeparator);

        public bool ConnectToSeparatedStream
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "ConnectToSeparatedStream") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ConnectToSeparatedStream", value ? 1 : 0, false); }
        }

        public double Efficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Efficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Efficiency", value, false); }
        }

        public double Pressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Pressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Pressure", value, false); }
        }

        public SeparatorFluidType ProductFluid
        {
            get { return (SeparatorFluidType)GetInt(GetRootPart(EntityCreateOption.Never), "ProductFluid"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ProductFluid", (int)value, false); }
        }

        public SeparatorFluidType SeparatedFluid
        {
            get { return (SeparatorFluidType)GetInt(GetRootPart(EntityCreateOption.Never), "SeparatedFluid"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SeparatedFluid", (int)value, false); }
        }
    }
}
