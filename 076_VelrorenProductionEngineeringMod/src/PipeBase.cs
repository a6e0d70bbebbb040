/*
 * Exposes a pipe's geometric, catalog and heat-transfer settings as a facade over an
 * implementation object reached through the base class. Each property getter reads from that
 * object. Each setter first calls WriteAccess on the facade and only then writes the value
 * through. Outer diameters are not stored: they are computed from an inside diameter plus twice a
 * wall thickness, and setting one back-solves for whichever stored value is known. Two
 * dictionaries map attribute names to getter and setter lambdas for access by name. Equality is
 * delegated to a shared helper, and the hash comes from DurableId.
 */
#pragma warning disable

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <remarks>
    /// Basic pipe characterization. Common to annulus and simple pipes.
    /// </remarks>
    [Serializable]
    [System.ComponentModel.Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public abstract class PipeBase : NamedItem, IPipeBase
    {
        /// <summary>
        /// The facade accessor given here is what HeatTransfer and _This dereference through
        /// FacadeAccessor.Host.Admin to convert between facade and implementation objects.
        /// </summary>
        internal PipeBase(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Hands the base a null facade accessor, so only the implementation object is supplied.
        /// </summary>
        internal PipeBase(IDomainObjectImpl domainObjectImpl) :
            base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Hides the base property with a typed view; the explicit cast throws InvalidCastException
        /// on every property access if the base holds an implementation of another type.
        /// </summary>
        private new IImplPipeBase Implementation
        {
            get
            {
                return (IImplPipeBase)base.Implementation;
            }
        }

        private new PipeBase _This
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<PipeBase>(null);
            }
        }

        /// <summary>
        /// Returns the implementation interface, not IPipeBase, and hides any static of the same
        /// name in the base class.
        /// </summary>
        public static new Type InterfaceType
        {
            get
            {
                return typeof(IImplPipeBase);
            }
        }

        [System.ComponentModel.Description("Annulus")]
        public bool AnnulusFlow
        {
            get
            {
                return Implementation.AnnulusFlow;
            }
            set
            {
                // Every setter in this class calls WriteAccess before it writes to the
                // implementation, so the value changes only after that call returns.
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.AnnulusFlow = value;
            }
        }

        [System.ComponentModel.Description("Catalog Label")]
        public string CatalogLabel
        {
            get
            {
                return Implementation.CatalogLabel;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.CatalogLabel = value;
            }
        }

        [System.ComponentModel.Description("Catalog Name")]
        public string CatalogName
        {
            get
            {
                return Implementation.CatalogName;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.CatalogName = value;
            }
        }

        [System.ComponentModel.Description("")]
        public PipeHeatTransfer HeatTransfer
        {
            get
            {
                // Each read converts the current implementation object to its facade; the setter
                // does the reverse with ToImpl and casts the result, which throws if ToImpl
                // returns a different implementation type.
                return FacadeAccessor.Host.Admin.ToFacade<PipeHeatTransfer>(Implementation.HeatTransfer);
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.HeatTransfer = (IImplPipeHeatTransfer)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// The Validator, UnitMeasurement and Sensitivity attributes are metadata only; this setter
        /// performs no range check itself and forwards any value, including NaN or zero.
        /// </summary>
        [UnitMeasurement("Inside_Diameter"), System.ComponentModel.Description("Inside Diameter"), Validator(GreaterThan = 0D)]
        [Sensitivity("id", "pipe")]
        [SensitivityResourceKey("SV_Inside_Diameter")]
        public double InnerDiameter
        {
            get
            {
                return Implementation.InnerDiameter;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.InnerDiameter = value;
            }
        }

        [UnitMeasurement("Inside_Diameter"), System.ComponentModel.Description("Inner pipe outside diameter"), Validator(GreaterThan = 0D)]
        [Sensitivity("aid", "pipe")]
        [SensitivityResourceKey("SV_Inner_Pipe_Outside_Diameter")]
        public double InnerPipeOutsideDiameter
        {
            get
            {
                return Implementation.InnerPipeOutsideDiameter;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.InnerPipeOutsideDiameter = value;
            }
        }

        [UnitMeasurement("Length"), System.ComponentModel.Description("Length"), Validator(Required = true, GreaterThan = 0D)]
        public double Length
        {
            get
            {
                return Implementation.Length;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.Length = value;
            }
        }

        [UnitMeasurement("Inside_Diameter"), System.ComponentModel.Description("Outer pipe inside diameter"), Validator(GreaterThan = 0D)]
        [Sensitivity("aod", "pipe")]
        [SensitivityResourceKey("SV_Outer_Pipe_Inside_Diameter")]
        public double OuterPipeInsideDiameter
        {
            get
            {
                return Implementation.OuterPipeInsideDiameter;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.OuterPipeInsideDiameter = value;
            }
        }

        /// <summary>
        /// DefaultValueAttribute only describes a default for tooling; it does not set the stored
        /// value. This property and WallThickness share the sensitivity key "wt" with "pipe" and
        /// differ only in their resource keys.
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness"), System.ComponentModel.Description("Outer pipe wall thickness"), Sensitivity("wt", "pipe")]
        [SensitivityResourceKey("SV_Outer_Pipe_Wall_Thickness")]
        [Validator(GreaterThanOrEqualTo = 0D)]
        [System.ComponentModel.DefaultValue(0.0127)]
        public double OuterPipeWallThickness
        {
            get
            {
                return Implementation.OuterPipeWallThickness;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.OuterPipeWallThickness = value;
            }
        }

        [UnitMeasurement("Absolute_Roughness"), System.ComponentModel.Description("Roughness"), Sensitivity("roughness", "pipe")]
        [SensitivityResourceKey("SV_Roughness")]
        [Validator(GreaterThanOrEqualTo = 0D)]
        [System.ComponentModel.DefaultValue(0.0000254)]
        public double Roughness
        {
            get
            {
                return Implementation.Roughness;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.Roughness = value;
            }
        }

        [UnitMeasurement("Tube_Wall_Thickness"), System.ComponentModel.Description("Wall Thickness"), Sensitivity("wt", "pipe")]
        [SensitivityResourceKey("SV_Wall_Thickness")]
        [Validator(GreaterThanOrEqualTo = 0D)]
        [System.ComponentModel.DefaultValue(0.0127)]
        public double WallThickness
        {
            get
            {
                return Implementation.WallThickness;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                Implementation.WallThickness = value;
            }
        }

        /// <summary>
        /// Returns NaN early when either input is NaN. Otherwise, for example, inner diameter 0.1
        /// and wall thickness 0.0127 give 0.1 + 2 × 0.0127 = 0.1254.
        /// </summary>
        public double GetOuterDiameter()
        {
            if (double.IsNaN(WallThickness) || double.IsNaN(InnerDiameter))
            {
                return double.NaN;
            }

            return InnerDiameter + (2.0 * WallThickness);
        }

        public double OuterDiameter
        {
            get
            {
                return GetOuterDiameter();
            }
            // Keeps whichever stored value is known and solves for the other, preferring to keep
            // the inner diameter. The writes go through the public setters, so WriteAccess runs
            // for each one.
            set
            {
                if (!double.IsNaN(InnerDiameter))
                {
                    // With inner diameter 0.1 and a new OD of 0.1254, the wall thickness becomes
                    // 0.5 × (0.1254 − 0.1) = 0.0127.
                    WallThickness = 0.5 * (value - InnerDiameter);
                }
                else if (!double.IsNaN(WallThickness))
                {
                    // Reached only when the inner diameter is NaN but the wall thickness is known;
                    // for example, OD 0.1254 with wall 0.0127 gives inner diameter 0.1.
                    InnerDiameter = value - (2.0 * WallThickness);
                }
                else
                {
                    // Equations cannot determine both easily given a single OD.
                    // Prefer 0 WallThickness as a seemingly universal assumption in users' usage.
                    WallThickness = 0;
                    // With both inputs NaN, the whole OD becomes the inner diameter. WallThickness
                    // is zeroed first, so the later read of OuterDiameter returns exactly the
                    // value that was set.
                    InnerDiameter = value;
                }
            }
        }

        /// <summary>
        /// Applies the same derive-and-back-solve scheme to the outer pipe, for example inside
        /// diameter 0.2 with wall 0.0127 gives 0.2254. Like OuterDiameter, it is absent from both
        /// attribute dictionaries because it is not stored.
        /// </summary>
        public double OuterPipeOutsideDiameter
        {
            get
            {
                if (double.IsNaN(OuterPipeWallThickness) || double.IsNaN(OuterPipeInsideDiameter))
                {
                    return double.NaN;
                }

                return OuterPipeInsideDiameter + (2.0 * OuterPipeWallThickness);
            }
            set
            {
                if (!double.IsNaN(OuterPipeInsideDiameter))
                {
                    OuterPipeWallThickness = 0.5 * (value - OuterPipeInsideDiameter);
                }
                else if (!double.IsNaN(OuterPipeWallThickness))
                {
                    OuterPipeInsideDiameter = value - (2.0 * OuterPipeWallThickness);
                }
                else
                {
                    // Equations cannot determine both easily given a single OD.
                    // Prefer 0 WallThickness as a seemingly universal assumption in users' usage.
                    OuterPipeWallThickness = 0;
                    OuterPipeInsideDiameter = value;
                }
            }
        }

        /// <summary>
        /// Registers one getter per stored attribute name. Each lambda casts with "as", so passing
        /// an object that is not a PipeBase causes a NullReferenceException rather than a cast
        /// error. Dictionary Add throws ArgumentException if a name is already present.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("AnnulusFlow", (me) => (me as PipeBase).AnnulusFlow);
            dict.Add("InnerDiameter", (me) => (me as PipeBase).InnerDiameter);
            dict.Add("Length", (me) => (me as PipeBase).Length);
            dict.Add("Roughness", (me) => (me as PipeBase).Roughness);
            dict.Add("WallThickness", (me) => (me as PipeBase).WallThickness);
            dict.Add("CatalogName", (me) => (me as PipeBase).CatalogName);
            dict.Add("CatalogLabel", (me) => (me as PipeBase).CatalogLabel);
            dict.Add("InnerPipeOutsideDiameter", (me) => (me as PipeBase).InnerPipeOutsideDiameter);
            dict.Add("OuterPipeInsideDiameter", (me) => (me as PipeBase).OuterPipeInsideDiameter);
            dict.Add("OuterPipeWallThickness", (me) => (me as PipeBase).OuterPipeWallThickness);
            // Yields the facade object rather than the implementation, because it goes through the
            // HeatTransfer property.
            dict.Add("HeatTransfer", (me) => (me as PipeBase).HeatTransfer);
            // Entries for this class are added before the base class adds its own.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Setters are assigned through the indexer, so an existing entry for the same name is
            // replaced rather than rejected. The (bool) and (double) casts unbox, so they need
            // exactly that boxed type: a boxed int or float throws InvalidCastException.
            dict["AnnulusFlow"] = (me, value) => (me as PipeBase).AnnulusFlow = (bool)value;
            dict["InnerDiameter"] = (me, value) => (me as PipeBase).InnerDiameter = (double)value;
            dict["Length"] = (me, value) => (me as PipeBase).Length = (double)value;
            dict["Roughness"] = (me, value) => (me as PipeBase).Roughness = (double)value;
            dict["WallThickness"] = (me, value) => (me as PipeBase).WallThickness = (double)value;
            dict["CatalogName"] = (me, value) => (me as PipeBase).CatalogName = (string)value;
            dict["CatalogLabel"] = (me, value) => (me as PipeBase).CatalogLabel = (string)value;
            dict["InnerPipeOutsideDiameter"] = (me, value) => (me as PipeBase).InnerPipeOutsideDiameter = (double)value;
            dict["OuterPipeInsideDiameter"] = (me, value) => (me as PipeBase).OuterPipeInsideDiameter = (double)value;
            dict["OuterPipeWallThickness"] = (me, value) => (me as PipeBase).OuterPipeWallThickness = (double)value;
            // The value must already be a PipeHeatTransfer facade, because the property setter
            // converts it to its implementation through ToImpl.
            dict["HeatTransfer"] = (me, value) => (me as PipeBase).HeatTransfer = (PipeHeatTransfer)value;
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object that is not a PipeBase is unequal. A null argument falls through to
        /// this == null, so the helper decides the null case.
        /// </summary>
        public override bool Equals(object o)
        {
            PipeBase other = o as PipeBase;
            if (o != null && (object)other == null)
            {
                return false;
            }

            return (this == other);
        }

        /// <summary>
        /// The hash depends solely on DurableId, so two facades with the same DurableId hash alike
        /// whatever their property values.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(PipeBase pipeBase1, PipeBase pipeBase2)
        {
            return !(pipeBase1 == pipeBase2);
        }

        public static bool operator ==(PipeBase pipeBase1, PipeBase pipeBase2)
        {
            // Either operand may be null. All comparison logic, including null handling, lives in
            // OperatorEqualEqualHelper, and Equals relies on it too.
            return OperatorEqualEqualHelper(pipeBase1, pipeBase2);
        }
    }
}
