// Written for the build: the implementation class that PerforationSeabedImplAccessor creates is missing. It is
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

    public class PerforationSeabedImpl : FluidLinkSeabedImpl, IImplPerforation
    {
        internal PerforationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal PerforationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplPerforation);

        public double Diameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Diameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Diameter", value, false); }
        }

        public FluidEntryType FluidEntryType
        {
            get { return (FluidEntryType)GetInt(GetRootPart(EntityCreateOption.Never), "FluidEntryType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FluidEntryType", (int)value, false); }
        }

        public GeometryProfileType GeometryProfileType
        {
            get { return (GeometryProfileType)GetInt(GetRootPart(EntityCreateOption.Never), "GeometryProfileType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "GeometryProfileType", (int)value, false); }
        }

        public double Length
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Length"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Length", value, false); }
        }

        public double PenetrationDepth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PenetrationDepth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PenetrationDepth", value, false); }
        }

        public double PhaseAngle
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PhaseAngle"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PhaseAngle", value, false); }
        }

        public double SandGrainSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SandGrainSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SandGrainSize", value, false); }
        }

        public double SandProductionRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SandProductionRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SandProductionRatio", value, false); }
        }

        public double ShotDensity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ShotDensity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ShotDensity", value, false); }
        }

        bool IEquatable<IImplPerforation>.Equals(IImplPerforation other) => Equals((object)other);
    }
}
