// Written for the build: the implementation class that HydraulicFractureCompletionModelSeabedImplAccessor creates is missing. It is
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

    public class HydraulicFractureCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplHydraulicFractureCompletionModel
    {
        internal HydraulicFractureCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal HydraulicFractureCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplHydraulicFractureCompletionModel);

        public double FractureHalfLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureHalfLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureHalfLength", value, false); }
        }

        public double FracturePermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FracturePermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FracturePermeability", value, false); }
        }

        public double FractureWidth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureWidth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureWidth", value, false); }
        }

        public bool IsGasModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsGasModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsGasModel", value ? 1 : 0, false); }
        }

        public double Porosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Porosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Porosity", value, false); }
        }

        public double ReservoirPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirPermeability", value, false); }
        }

        public double ReservoirRadius
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirRadius"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirRadius", value, false); }
        }

        public double ReservoirThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirThickness", value, false); }
        }

        public double Time
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Time"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Time", value, false); }
        }

        public double TotalCompressibility
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TotalCompressibility"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TotalCompressibility", value, false); }
        }

        public bool UseTransientModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseTransientModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseTransientModel", value ? 1 : 0, false); }
        }

        public bool UseVogelBelowBubblepoint
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelBelowBubblepoint") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelBelowBubblepoint", value ? 1 : 0, false); }
        }

        public bool UseVogelWaterCutCorrection
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelWaterCutCorrection") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelWaterCutCorrection", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplHydraulicFractureCompletionModel>.Equals(IImplHydraulicFractureCompletionModel other) => Equals((object)other);
    }
}
