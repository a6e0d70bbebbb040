// Written for the build: the implementation class that FluidFlashOperationSeabedImplAccessor creates is missing. It is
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

    public class FluidFlashOperationSeabedImpl : OperationSeabedImpl, IImplFluidFlashOperation
    {
        internal FluidFlashOperationSeabedImpl(OdtCacheApi cache, AbstractImplAccessor implAccessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cache, implAccessor, dataSource, initValuePairs)
        {
        }

        internal FluidFlashOperationSeabedImpl(OdtCacheApi cache, AbstractImplAccessor implAccessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cache, implAccessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplFluidFlashOperation);

        public static string ConvertToString(FlashType originalValue) => originalValue.ToString();

        public FlashType FlashType
        {
            get { return EnumHelper.FromString<FlashType>(GetString(GetRootPart(EntityCreateOption.Never), "FlashType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlashType", ConvertToString(value), false, 64); }
        }

        public double MassEnthalpy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassEnthalpy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassEnthalpy", value, false); }
        }

        public double MassEntropy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassEntropy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassEntropy", value, false); }
        }

        public double MolarEnthalpy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MolarEnthalpy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MolarEnthalpy", value, false); }
        }

        public double MolarEntropy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MolarEntropy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MolarEntropy", value, false); }
        }

        public double Pressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Pressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Pressure", value, false); }
        }

        public double Temperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Temperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Temperature", value, false); }
        }

        bool IEquatable<IImplFluidFlashOperation>.Equals(IImplFluidFlashOperation other) => Equals((object)other);
    }
}
