// Written for the build: the implementation class that GLDiagnosticsOperationSeabedImplAccessor creates is missing. It is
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

    public class GLDiagnosticsOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplGLDiagnosticsOperation
    {
        internal GLDiagnosticsOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GLDiagnosticsOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGLDiagnosticsOperation);

        public GLDiagnosticType DiagnosticsType
        {
            get { return (GLDiagnosticType)GetInt(GetRootPart(EntityCreateOption.Never), "DiagnosticsType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DiagnosticsType", (int)value, false); }
        }

        public double GasSpecificGravity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasSpecificGravity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasSpecificGravity", value, false); }
        }

        public double MinValveInjectionDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValveInjectionDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValveInjectionDP", value, false); }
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

        public double SurfaceGasPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceGasPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceGasPressure", value, false); }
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

        public Throttling ThrottlingOption
        {
            get { return (Throttling)GetInt(GetRootPart(EntityCreateOption.Never), "ThrottlingOption"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ThrottlingOption", (int)value, false); }
        }

        bool IEquatable<IImplGLDiagnosticsOperation>.Equals(IImplGLDiagnosticsOperation other) => Equals((object)other);
    }
}
