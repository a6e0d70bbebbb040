// Written for the build: the implementation class that GLResponseOperationSeabedImplAccessor creates is missing. It is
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

    public class GLResponseOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplGLResponseOperation
    {
        internal GLResponseOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GLResponseOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGLResponseOperation);

        public DesignSpacingType DesignSpacingType
        {
            get { return (DesignSpacingType)GetInt(GetRootPart(EntityCreateOption.Never), "DesignSpacingType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DesignSpacingType", (int)value, false); }
        }

        public double GasSpecificGravity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasSpecificGravity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasSpecificGravity", value, false); }
        }

        public double LiquidProdRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidProdRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidProdRate", value, false); }
        }

        public double MaxInjectonTVD
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxInjectonTVD"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxInjectonTVD", value, false); }
        }

        public double MinValveInjectionDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValveInjectionDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValveInjectionDP", value, false); }
        }

        public double OperatingInjPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OperatingInjPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OperatingInjPressure", value, false); }
        }

        public double OutletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OutletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OutletPressure", value, false); }
        }

        public PressureGradientType PressureGradientType
        {
            get { return (PressureGradientType)GetInt(GetRootPart(EntityCreateOption.Never), "PressureGradientType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PressureGradientType", (int)value, false); }
        }

        public SolutionPointType SolutionPointType
        {
            get { return (SolutionPointType)GetInt(GetRootPart(EntityCreateOption.Never), "SolutionPointType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SolutionPointType", (int)value, false); }
        }

        public double SurfaceGasTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceGasTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceGasTemperature", value, false); }
        }

        public double TargetInjectionRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TargetInjectionRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TargetInjectionRate", value, false); }
        }

        public bool UseBracketingOption
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseBracketingOption") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseBracketingOption", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplGLResponseOperation>.Equals(IImplGLResponseOperation other) => Equals((object)other);
    }
}
