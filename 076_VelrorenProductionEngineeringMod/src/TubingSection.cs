/*
 * Wraps one section of a well string as an object whose properties read from and write to an
 * IImplTubingSection implementation. The section can be tubing, casing, liner, tailpipe or open
 * hole, and every setter calls Util.WriteAccess before it stores a value. Dictionaries of getters
 * and setters, keyed by metadata string ids, give generic access to the same properties. From the
 * stored geometry the class derives depth ranges, weight, density and annulus values, and it
 * checks borehole and thermal inputs against supplied rules. When a tailpipe's top moves, it
 * shifts the tailpipes below it and their equipment by the same distance, inside the current
 * transaction.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// This class represents a tubing section in the well 
    /// based on Toolkit4.1 generated model
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class TubingSection : PipeBase, IPropertyNameFromSubCode, ITubingSection
    {
        #region GeneratedConstructor

        // The defined custom constructor will be invoked by Toolkit through Reflection
        internal TubingSection(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal TubingSection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        #endregion GeneratedConstructor

        /// <summary>
        /// Every property below goes through this cast, which throws InvalidCastException if the
        /// base Implementation is not an IImplTubingSection.
        /// </summary>
        private IImplTubingSection Impl
        {
            get { return (IImplTubingSection)this.Implementation; }
        }

        /// <summary>
        /// Reports the implementation interface type, not the type of this class.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplTubingSection); }
        }

        #region Property

        /// <summary>
        /// Each setter in this region calls Util.WriteAccess on the section before it stores into
        /// the implementation, so whatever that call requires happens before the stored value
        /// changes. Keep that order when adding properties.
        /// </summary>
        [UnitMeasurement("Drilling_Density")]
        [Description("Annulus material density")]
        [Validator(Required = false, GreaterThan = 11.982642681, LessThan = 2396.5285362)]
        [DefaultValue(1900.0037714274)]
        public double AnnulusMaterialDensity
        {
            get { return Impl.AnnulusMaterialDensity; }
            set
            {
                Util.WriteAccess(this);
                Impl.AnnulusMaterialDensity = value;
            }
        }

        [Description("Annulus material Type")]
        public AnnulusMaterialType AnnulusMaterialType
        {
            get { return Impl.AnnulusMaterialType; }
            set
            {
                Util.WriteAccess(this);
                Impl.AnnulusMaterialType = value;
            }
        }

        [UnitMeasurement("Inside_Diameter")]
        [Description("Borehole diameter")]
        [Validator(GreaterThan = 0)]
        public double BoreholeDiameter
        {
            get { return Impl.BoreholeDiameter; }
            set
            {
                Util.WriteAccess(this);
                Impl.BoreholeDiameter = value;
            }
        }

        /// <summary>
        /// Shares its unit, validator bounds and default with AnnulusMaterialDensity.
        /// GetAnnulusMaterialDensity picks between the two by comparing a depth with CementTop.
        /// </summary>
        [UnitMeasurement("Drilling_Density")]
        [Description("Density of the cement")]
        [Validator(Required = false, GreaterThan = 11.982642681, LessThan = 2396.5285362)]
        [DefaultValue(1900.0037714274)]
        public double CementDensity
        {
            get { return Impl.CementDensity; }
            set
            {
                Util.WriteAccess(this);
                Impl.CementDensity = value;
            }
        }

        /// <summary>
        /// Initialize sets this to the same 1.557 that the DefaultValue attribute declares.
        /// GetAnnulusMaterialThermalConductivity returns it below the cement top of non-tubing
        /// sections.
        /// </summary>
        [UnitMeasurement("Thermal_Conductivity")]
        [Description("")]
        [DefaultValue(1.557)]
        public double CementThermalConductivity
        {
            get { return Impl.CementThermalConductivity; }
            set
            {
                Util.WriteAccess(this);
                Impl.CementThermalConductivity = value;
            }
        }

        /// <summary>
        /// Not required, so it may be NaN, which the annulus getters read as no cement. They then
        /// always return the fluid values, and ValidateFluidThermalConductivity then checks fluid
        /// conductivity for casing and liner.
        /// </summary>
        [UnitMeasurement("Measured_Depth")]
        [Description("Measured depth of the top of the cement that encloses the section")]
        [Validator(Required = false)]
        public double CementTop
        {
            get { return Impl.CementTop; }
            set
            {
                Util.WriteAccess(this);
                Impl.CementTop = value;
            }
        }

        /// <summary>
        /// GetWeight reads this density, and SetDensityFromWeight writes it back, storing 0.0 for
        /// unusable input.
        /// </summary>
        [UnitMeasurement("Density")]
        [Description("Tubing section density")]
        [Validator(GreaterThan = 0)]
        public double Density
        {
            get { return Impl.Density; }
            set
            {
                Util.WriteAccess(this);
                Impl.Density = value;
            }
        }

        /// <summary>
        /// Has no DefaultValue attribute. Initialize fills it from
        /// Constants.DefaultAnnulusMaterialThermalConductivities for the Mud material type.
        /// </summary>
        [UnitMeasurement("Thermal_Conductivity")]
        [Description("")]
        public double FluidThermalConductivity
        {
            get { return Impl.FluidThermalConductivity; }
            set
            {
                Util.WriteAccess(this);
                Impl.FluidThermalConductivity = value;
            }
        }

        [Description("Tubing section grade")]
        public string Grade
        {
            get { return Impl.Grade; }
            set
            {
                Util.WriteAccess(this);
                Impl.Grade = value;
            }
        }

        [Description("Is Flow Present Inside")]
        public bool IsFlowPresentInside
        {
            get { return Impl.IsFlowPresentInside; }
            set
            {
                Util.WriteAccess(this);
                Impl.IsFlowPresentInside = value;
            }
        }

        /// <summary>
        /// Returns the object that the host maps from a null implementation, not null itself.
        /// </summary>
        public virtual TubingSection NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<TubingSection>(null);
            }
        }

        /// <summary>
        /// Drives the IsTubing, IsTailPipe, IsCasing and IsCasingOrLiner checks and the
        /// tailpipe-only paths in BottomMeasuredDepth and UpdateTopMD.
        /// </summary>
        [Description("Section Type")]
        public SectionType SectionType
        {
            get { return Impl.SectionType; }
            set
            {
                Util.WriteAccess(this);
                Impl.SectionType = value;
            }
        }

        [UnitMeasurement("Thermal_Conductivity")]
        [Description("")]
        [DefaultValue(48.0075)]
        public double ThermalConductivity
        {
            get { return Impl.ThermalConductivity; }
            set
            {
                Util.WriteAccess(this);
                Impl.ThermalConductivity = value;
            }
        }

        /// <summary>
        /// Setting this directly leaves Length as it is, so the bottom moves with the top. Use
        /// UpdateTopMD to keep the bottom fixed, or to shift the tailpipes below.
        /// </summary>
        [UnitMeasurement("Measured_Depth")]
        [Description("Top Measured Depth")]
        [Validator(Required = true)]
        public double TopMeasuredDepth
        {
            get { return Impl.TopMeasuredDepth; }
            set
            {
                Util.WriteAccess(this);
                Impl.TopMeasuredDepth = value;
            }
        }

        [Description("")]
        public WellString WellString
        {
            // Converts the stored implementation to its wrapper through the host on every read.
            // The setter does the reverse mapping with ToImpl before storing.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<WellString>(this.Impl.WellString); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.WellString = (IImplWellString)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        #endregion Property

        #region Accessor

        #region GetAttributeValueDictionary

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(TubingSection tubingSection1, TubingSection tubingSection2)
        {
            return !(tubingSection1 == tubingSection2);
        }

        public static bool operator ==(TubingSection tubingSection1, TubingSection tubingSection2)
        {
            // Equality is delegated to the shared helper, which also receives null operands.
            // Equals and IsFirstTailPipe depend on this operator.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<TubingSection>(tubingSection1, tubingSection2);
        }

        // ReSharper disable once ApplyPartialMethodBody
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Registers one getter per attribute id. Add throws on a key that a standard
            // dictionary already holds, so each id may be added only once across this class and
            // its bases.
            dict.Add(Util.GetStringId(_StandardDomainMetadata.IsFlowPresentInside), me => (me as TubingSection).IsFlowPresentInside);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.TopMeasuredDepth), me => (me as TubingSection).TopMeasuredDepth);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.SectionType), me => (me as TubingSection).SectionType);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.Grade), me => (me as TubingSection).Grade);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.Density), me => (me as TubingSection).Density);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.BoreholeDiameter), me => (me as TubingSection).BoreholeDiameter);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.CementTop), me => (me as TubingSection).CementTop);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.CementDensity), me => (me as TubingSection).CementDensity);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.AnnulusMaterialType), me => (me as TubingSection).AnnulusMaterialType);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.AnnulusMaterialDensity), me => (me as TubingSection).AnnulusMaterialDensity);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.ThermalConductivity), me => (me as TubingSection).ThermalConductivity);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.CementThermalConductivity), me => (me as TubingSection).CementThermalConductivity);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.FluidThermalConductivity), me => (me as TubingSection).FluidThermalConductivity);
            dict.Add(Util.GetStringId(_StandardDomainMetadata.WellString), me => (me as TubingSection).WellString);
            // PositionedTubingSections gets a getter here but no setter in SetAttributeValue, so
            // it is read-only through the dictionaries, and so is DurableId.
            dict.Add(Util.GetStringId(PipeBaseMetadata.PositionedTubingSections), me => (me as TubingSection).PositionedTubingSections);        
            // DurableId is added only when absent, because the dictionary may already hold it and
            // Add would fail on the duplicate.
            if (! dict.ContainsKey(Util.GetStringId(_OdtMetadata.DurableId)))
                dict.Add(Util.GetStringId(_OdtMetadata.DurableId), me => (me as TubingSection).DurableId);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // Drops the cached positioned-section collection, so no stale collection survives the
            // uncache.
            m_PositionedTubingSections = null;
        }

        #endregion GetAttributeValueDictionary

        #region SetAttributeValueDictionary

        // ReSharper disable once ApplyPartialMethodBody
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Uses the indexer rather than Add, so these setters replace any entry already present
            // for the same id. Each cast unboxes the value, so a value of another boxed type, such
            // as an int for a double property, throws InvalidCastException.
            dict[Util.GetStringId(_StandardDomainMetadata.IsFlowPresentInside)] = (me, value) => ((TubingSection)me).IsFlowPresentInside = (Boolean)value;
            dict[Util.GetStringId(_StandardDomainMetadata.TopMeasuredDepth)] = (me, value) => ((TubingSection)me).TopMeasuredDepth = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.SectionType)] = (me, value) => ((TubingSection)me).SectionType = (SectionType)value;
            dict[Util.GetStringId(_StandardDomainMetadata.Grade)] = (me, value) => ((TubingSection)me).Grade = (String)value;
            dict[Util.GetStringId(_StandardDomainMetadata.Density)] = (me, value) => ((TubingSection)me).Density = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.BoreholeDiameter)] = (me, value) => ((TubingSection)me).BoreholeDiameter = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.CementTop)] = (me, value) => ((TubingSection)me).CementTop = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.CementDensity)] = (me, value) => ((TubingSection)me).CementDensity = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.AnnulusMaterialType)] = (me, value) => ((TubingSection)me).AnnulusMaterialType = (AnnulusMaterialType)value;
            dict[Util.GetStringId(_StandardDomainMetadata.AnnulusMaterialDensity)] = (me, value) => ((TubingSection)me).AnnulusMaterialDensity = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.ThermalConductivity)] = (me, value) => ((TubingSection)me).ThermalConductivity = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.CementThermalConductivity)] = (me, value) => ((TubingSection)me).CementThermalConductivity = (System.Double)value;
            dict[Util.GetStringId(_StandardDomainMetadata.FluidThermalConductivity)] = (me, value) => ((TubingSection)me).FluidThermalConductivity = (System.Double)value;
            // The cast lets a null value through, and the property setter then hands it to ToImpl.
            dict[Util.GetStringId(_StandardDomainMetadata.WellString)] = (me, value) => ((TubingSection)me).WellString = (WellString)value;
            base.SetAttributeValue(dict);
        }

        #endregion SetAttributeValueDictionary

        #region HashCodeAndEquals

        public override bool Equals(object o)
        {
            var other = o as TubingSection;
            // A non-null object of another type is unequal. A null argument falls through to ==,
            // which decides how null compares.
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // Hashes on DurableId only, so any two sections that == treats as equal must share a
            // DurableId for hash-based collections to work.
            return DurableId.GetHashCode();
        }

        #endregion HashCodeAndEquals

        #endregion Accessor

        #region Collection

        /// <summary>
        /// Returns the implementation's collection of positioned sections as implementation
        /// objects, with no conversion to wrappers.
        /// </summary>
        private IDomainObjectCollection<IImplPositionedTubingSection> CoreGetPositionedTubingSections()
        {
            return Impl.PositionedTubingSections;
        }

        #endregion Collection

        #region CustomCreate

        /// <summary>
        /// Creation arguments carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class TubingSectionCreateArgs : ICreateArgs
        {
            #region StandardDomainMetadata

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            private string m_Name;

            #endregion StandardDomainMetadata
        }

        #endregion CustomCreate

        #region CustomCode

        /// <summary>
        /// Cached collection kept out of serialization and cleared in OnUncache.
        /// </summary>
        [NonSerialized]
        private IDomainObjectCollection<PositionedTubingSection> m_PositionedTubingSections;
        /// <summary>
        /// Initialize applies RoughnessDefaultValue both to new sections and to loaded ones whose
        /// roughness is NaN.
        /// </summary>
        public const double RoughnessDefaultValue = 2.54e-5;
        public const double InnerDiameterDefaultValue = 0.0620014;
        public const double WallThicknessDefaultValue = 0.0055118;
        public const double LengthDefaultValue = 2743.2; // 9000/CNV_FT
        public const double InnerDiameterDefaultValueForDualString = 0.171454;
        public const double OuterSectionInnerDiameterDefaultValue = 0.1005332;
        public const double OuterSectionWallThicknessDefaultValue = 0.0068834;
        public const double OuterSectionLengthDefaultValue = 1524;
        public const double InnerSectionLengthDefaultValue = 1066.8; //3500/CNV_FT
        public const double LengthValueForTubingWithInvalidMD = 0.0137890;
        public const double LengthOneThousandFeet = 304.8; //1000/CNV_FT

        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Defaults are applied only to a freshly created section that is not a clone. A clone
            // gets nothing beyond base.Initialize.
            if (isCreate && !isClone)
            {
                Roughness = RoughnessDefaultValue;
                ThermalConductivity = 48.0075;
                CementThermalConductivity = 1.557;
                AnnulusMaterialType = AnnulusMaterialType.Mud;
                // Must follow the AnnulusMaterialType assignment, because the table is looked up
                // with the value just set.
                FluidThermalConductivity = Constants.DefaultAnnulusMaterialThermalConductivities[AnnulusMaterialType];
                SectionType = SectionType.Casing;
            }
            else
            {
                // Only loaded sections are repaired, never ones being created, and only when
                // Roughness is NaN.
                if (!isCreate && double.IsNaN(Roughness))
                {
                    // Skips the repair when this section's data source is not the workspace's
                    // default source, and Roughness then stays NaN.
                    if (ProductionWorkspace.CurrentWorkspace.DefaultSource.Id != DataSource.Id) //if we change datastore in settings
                        return;
                    // Opens its own transaction, locks the section before writing, then commits.
                    // An exception before Commit leaves the using block without committing.
                    using (var trans = NuDataManager.NewTransaction())
                    {
                        trans.Lock(this);
                        Roughness = RoughnessDefaultValue;
                        trans.Commit();
                    }
                }
            }
        }

        public override bool CanValidateItself
        {
            get { return false; }
        }

        /// <summary>
        /// Built fresh on each read from TopMeasuredDepth and the derived BottomMeasuredDepth,
        /// compared to three tolerance digits. A NaN top or length gives a NaN bottom.
        /// </summary>
        public DoubleRange Range
        {
            get { return new DoubleRange(TopMeasuredDepth, BottomMeasuredDepth){NumOfToleranceDigits = 3}; }
        }

        /// <summary>
        /// Reads the argument's Range, so a null argument throws NullReferenceException.
        /// </summary>
        public bool Overlap(TubingSection tubingSection)
        {
            return Range.Overlap(tubingSection.Range);
        }

        public bool IsValidTubingSection
        {
            get
            {
                // True only when the top depth, length and both diameters are all non-NaN. Their
                // signs and their order are not checked.
                return DataHelper.IsNotNaN(TopMeasuredDepth) && DataHelper.IsNotNaN(Length)
                    && DataHelper.IsNotNaN(InnerDiameter) && DataHelper.IsNotNaN(OuterDiameter);
            }
        }

        /// <summary>
        /// Check if the given eq is in the range of the current tubing section
        /// </summary>
        /// <param name="eq">Equipment to validate</param>
        /// <returns>results of the check</returns>
        public bool EquipmentInRange(Equipment eq)
        {
            // Equipment without a location is never in range.
            if (eq.Location == null)
                return false;

            return Range.IsWithin(eq.Location.Depth);
        }

        public override bool IsValidationContextItem()
        {
            // Only active sections take part in validation contexts.
            return IsActive;
        }

        public double BottomMeasuredDepth
        {
            get
            {
                // Bottom is top plus length; for example, top 1000 and length 500 give 1500.
                if (DataHelper.IsNaN(Length) || DataHelper.IsNaN(TopMeasuredDepth))
                    return double.NaN;

                return TopMeasuredDepth + Length;
            }
            set
            {
                // With no top yet, the top is back-computed so that Length stays unchanged. For
                // example, bottom 1500 with length 500 gives top 1000.
                if (double.IsNaN(TopMeasuredDepth))
                {
                    TopMeasuredDepth = value - Length;
                }
                else
                {
                    // For a tailpipe, a NaN bottom, or one at or above the top, is ignored rather
                    // than turned into a zero or negative length.
                    if (SectionType == SectionType.TailPipe && (DataHelper.IsNaN(value) || value <= TopMeasuredDepth))
                    {
                        return;
                    }

                    // Otherwise the top stays and the length takes up the change: top 1000 and a
                    // new bottom of 1800 give length 800.
                    var newLength = value - TopMeasuredDepth;
                    Length = newLength;
                }
            }
        }

        /// <summary>
        /// Updates top measured depth and keep length constant
        /// </summary>
        /// <param name="value">Value in Meter</param>
        public void UpdateTopMD(double value)
        {
            // Keeps the pre-move top, which the non-tailpipe branch needs after TopMeasuredDepth
            // is overwritten.
            var oldTopMD = TopMeasuredDepth;
            if (IsTailPipe)
            {
                // For a tailpipe, the tailpipes below and their equipment are shifted before this
                // section's top is written. This order matters because ModifyTailpipeSections
                // measures the move from the current top and finds equipment in this section's old
                // range. Length stays as it is.
                ModifyTailpipeSections(this, value);
                TopMeasuredDepth = value;
            }
            else
            {
                TopMeasuredDepth = value;
                // For other sections the bottom stays fixed. Old top 1000, length 500 and new top
                // 900 give length 600, with the bottom still at 1500. With a NaN old or new top,
                // the length is left alone.
                if(DataHelper.IsNotNaN(oldTopMD) && DataHelper.IsNotNaN(value))
                    Length += oldTopMD - value;
            }
        }

        /// <summary>
        /// Check if the user directly inputed an inner diameter (or computed via interfaces)
        /// As opposed to just using the default value for a new section.
        /// </summary>
        public bool IsInnerDiameterUserSpecified { get; set; } = true;

        /// <summary>
        /// Check if the current section is of type tailpipe
        /// </summary>
        public bool IsTailPipe
        {
            get { return SectionType == SectionType.TailPipe; }
        }

        /// <summary>
        /// Check if the current tubing section is the first tailpipe
        /// </summary>
        public bool IsFirstTailPipe
        {
            // Reads WellString only for tailpipes, because && stops at a false IsTailPipe.
            get { return IsTailPipe && Equals(WellString.FirstTailPipe); }
        }

        /// <summary>
        /// Check if the current section is of tubing
        /// </summary>
        public bool IsTubing
        {
            get { return SectionType == SectionType.Tubing; }
        }

        /// <summary>
        /// Check if the current tubing type is tubing or taipipe
        /// </summary>
        public bool IsTubingOrTailPipe
        {
            get { return IsTubing || IsTailPipe; }
        }

        /// <summary>
        /// Check if the current section is one of casing
        /// </summary>
        public bool IsCasing
        {
            get
            {
                // Every type other than Tubing and TailPipe counts as casing here, including Liner
                // and OpenHole. IsCasingOrLiner is the narrower test.
                return SectionType != SectionType.Tubing 
                    && SectionType != SectionType.TailPipe;
            }
        }
        
        /// <summary>
        /// Check if the current section is one of casing or liner
        /// </summary>
        public bool IsCasingOrLiner
        {
            get
            {
                return SectionType == SectionType.Casing
                       || SectionType == SectionType.Liner;
            }
        }

        public string Tooltip
        {
            get
            {
                // Only Casing gets the casing catalog tooltip. Liner and every other type get the
                // tubing catalog tooltip.
                if (SectionType == SectionType.Casing)
                {
                    return CoreResourceStrings.ToolTip_UseCasingCatalog;
                }
                return CoreResourceStrings.ToolTip_UseTubingCatalog;
            }
        }

        public bool IsInnerSectionInConcentricTubing
        {
            get { return WellString.IsInnerString; }
        }

        /// <summary>
        /// Gets the tubing section weight
        /// </summary>
        public double GetWeight()
        {
            // Multiplies Density by the ring area π(OD² − ID²)/4, giving a weight per unit length.
            // For example, OD 0.1 and ID 0.08 give an area of about 0.002827.
            double innerDiameter = InnerDiameter;
            double outerDiameter = GetOuterDiameter();
            // A ring with no wall gives 0. A NaN diameter makes this comparison false, so the
            // result is NaN.
            if (outerDiameter <= innerDiameter)
            {
                return 0;
            }
            return Density*(Math.PI*(outerDiameter*outerDiameter - innerDiameter*innerDiameter)/4.0);
        }

        /// <summary>
        /// Validate the borehole properties
        /// </summary>
        /// <param name="rules">Validation rules object</param>
        /// <param name="pathPrefix">Path prefix
        /// </param>
        /// <param name="wellHead">Well Head</param>
        /// <returns></returns>
        public ValidationIssue ValidateBoreholeProperty(Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, WellHead wellHead)
        {
            // The path joins the prefix, the section name and the display label to locate the
            // reported issue.
            string path = Validators.ValidationPathHelper.GetPath(new[] { pathPrefix, Name, CoreResourceStrings.BoreholeDiameter });

            // A managed heat-transfer coefficient makes the borehole diameter required, but only
            // for casing or liner.
            if (WellString.Borehole.HeatTransferCoefficientStatus == HeatTransferCoefficientStatus.Managed &&
                DataHelper.IsNaN(BoreholeDiameter) && IsCasingOrLiner) //if HTC is None, borehole can be empty
            {
                var rule = new ValidationRule { Required = true };
                return new ValidationIssue(path, wellHead, "BoreholeDiameter", this, rule, ValidationMessageType.Others, CoreStrings.MustBeSpecified);
            }

            // Also reached when the diameter is missing but not required. The geometry check then
            // skips its comparisons and returns an empty string, so null comes back.
            string error = ValidateBoreholeDiameterAndCasingOD(); //independent of HTC
            if (!string.IsNullOrWhiteSpace(error))
            {
                // This issue carries no rule, unlike the required-value issue above.
                return new ValidationIssue(path, wellHead, "BoreholeDiameter", this, null, ValidationMessageType.Others, error);
            }
            return null;
        }

        public ValidationIssue ValidateThermalConductivity(Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, WellHead wellHead)
        {
            return ValidateConductivity(rules, pathPrefix, wellHead, "ThermalConductivity", CoreStrings.ThermalConductivity);
        }

        public ValidationIssue ValidateCementConductivity(Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, WellHead wellHead)
        {
            return ValidateConductivity(rules, pathPrefix, wellHead, "CementThermalConductivity", CoreStrings.CementThermalConductivity_Validation);
        }

        public ValidationIssue ValidateFluidThermalConductivity(Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, WellHead wellHead)
        {
            // Fluid conductivity is checked for tubing. It is also checked for casing or liner
            // that has no cement top, or whose cement starts below the section top and so leaves
            // fluid above it. Casing cemented from its top, and every other type, return null.
            if (IsTubing || ((IsCasingOrLiner && (DataHelper.IsNaN(CementTop) || CementTop > TopMeasuredDepth))))
            {
                return ValidateConductivity(rules, pathPrefix, wellHead, "FluidThermalConductivity", CoreStrings.FluidThermalConductivity_Validation);
            }

            return null;
        }

        private ValidationIssue ValidateConductivity(Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, WellHead wellHead, string propertyName, string propertyDisplayName)
        {
            // A property with no matching rule is not validated, and null is returned.
            ValidationRule initialRule;
            this.HasValidationRule(propertyName, rules, out initialRule);
            if (initialRule == null)
                return null;
            
            // Works on a new ValidationRule built from the found one, so forcing Required below
            // changes the new object rather than initialRule.
            var rule = new ValidationRule(initialRule);
            
            if (WellString.Borehole.HeatTransferCoefficientStatus == HeatTransferCoefficientStatus.Managed)
                rule.Required = true;
            
            string path = Validators.ValidationPathHelper.GetPath(new[] {pathPrefix, Name, propertyDisplayName});
            
            return this.ValidatePropertyWithRule(propertyName, rule, path, wellHead);
        }

        public double GetCementThickness()
        {
            // Radial gap between the borehole wall and the pipe's outer wall; for example,
            // borehole 0.2159 and OD 0.1778 give 0.01905.
            return (BoreholeDiameter - OuterDiameter) / 2;
        }

        public double GetFluidAboveThickness()
        {
            // Uses the same gap as the cement thickness.
            return GetCementThickness();
        }

        public double GetAnnulusFluidThickness(TubingSection casing, TubingSection tubing)
        {
            // Depends only on its two arguments, not on this section, and halves the difference of
            // their inner diameters.
            return (casing.InnerDiameter - tubing.InnerDiameter) / 2;
        }

        public string ValidateBoreholeDiameterAndCasingOD()
        {
            // The pipe's OD plus 0.0254 is the smallest borehole diameter accepted. For OpenHole
            // the limit is the section's own inner diameter, with no margin.
            double casingOD = GetOuterDiameter() + 0.0254;
            if (SectionType == SectionType.OpenHole)
            {
                casingOD = InnerDiameter;
            }
            // A NaN borehole or limit skips both checks and yields an empty string.
            if (!double.IsNaN(BoreholeDiameter) && !double.IsNaN(casingOD))
            {
                // For example, OD 0.1778 needs a borehole of at least 0.2032, so a borehole of 0.2
                // fails here.
                if (BoreholeDiameter < casingOD)
                {
                    if (SectionType == SectionType.OpenHole)
                    {
                        return CoreResourceStrings.ValidationBoreholeDiameterWithOpenHole;
                    }
                    else
                    {
                        return CoreResourceStrings.ValidationBoreholeDiameterWithCasingOD;
                    }
                }
                else if (BoreholeDiameter < 0.000254 || BoreholeDiameter > 2.54)
                {
                    // Even above the pipe limit, the diameter must lie between 0.000254 and 2.54,
                    // both ends allowed.
                    return CoreResourceStrings.Validation_Tubulars_Borehole_Diameter;
                }
            }
            // An empty string, not null, means no error, and ValidateBoreholeProperty tests the
            // result with IsNullOrWhiteSpace.
            return string.Empty;
        }

        public void SetDensityFromWeight(double? weight)
        {
            // Inverse of GetWeight: divides the weight by the same ring area. A null weight falls
            // back to GetWeight, which is itself computed from the current Density.
            double innerDiameter = InnerDiameter;
            double outerDiameter = GetOuterDiameter();
            var parameterWeight = weight ?? GetWeight();
            // A non-positive or NaN weight stores 0.0 rather than failing, and so does a ring with
            // no wall.
            if (parameterWeight <= 0.0 || DataHelper.IsNaN(parameterWeight))
            {
                Density = 0.0;
            }
            else if (outerDiameter <= innerDiameter)
            {
                Density = 0.0;
            }
            else
            {
                // For example, weight 0.2827 with OD 0.1 and ID 0.08 gives a density of about 100.
                Density = parameterWeight / (Math.PI * (outerDiameter * outerDiameter - innerDiameter * innerDiameter) / 4.0);
            }
        }

        public double GetAnnulusMaterialDensity(double depth)
        {
            // Depth grows downward: at or above CementTop the annulus material applies, and below
            // it the cement. With CementTop 1200, depth 1000 gives AnnulusMaterialDensity and
            // depth 1300 gives CementDensity.
            if (double.IsNaN(CementTop))
            {
                //if there is no cement just return AnnulusMaterialDensity
                return AnnulusMaterialDensity;
            }

            if (CementTop >= depth) //if cement is above the tubingsection and we are inside tubing section - using annulus material
            {
                return AnnulusMaterialDensity;
            }
            return CementDensity;
        }

        public double GetAnnulusMaterialThermalConductivity(double depth)
        {
            if (double.IsNaN(CementTop))
            {
                //if there is no cement just return FluidThermalConductivity
                return FluidThermalConductivity;
            }

            // Tubing always sees fluid, even with a cement top set; GetAnnulusMaterialDensity has
            // no such tubing case.
            if(IsTubing)
                return FluidThermalConductivity;

            if (CementTop >= depth) //if cement is above the tubingsection and we are inside tubing section - using annulus material
                return FluidThermalConductivity;
            
            return CementThermalConductivity;
        }

        public string GetPropertyName(string subCode)
        {
            // Maps four sub-codes to metadata property names. Any other code, including null,
            // gives null.
            switch (subCode)
            {
                case CoreSubCodeConstants.SubCode_AnnulusMaterialDensity:
                   return _StandardDomainMetadata.AnnulusMaterialDensity;
                case CoreSubCodeConstants.SubCode_SectionType:
                    return _StandardDomainMetadata.SectionType;
                case CoreSubCodeConstants.SubCode_TopMeasuredDepth:
                    return _StandardDomainMetadata.TopMeasuredDepth;
                case CoreSubCodeConstants.SubCode_Density:
                    return _StandardDomainMetadata.Density;
                default:
                    return null;
            }
        }

        public static void ModifyTailpipeSections(TubingSection affectedTubingSection, double newTopDepth) 
        {
            // Params validation
            if (affectedTubingSection == null || !affectedTubingSection.IsTailPipe)
            {
                return;
            }
            var wellString = affectedTubingSection.WellString;
            if (wellString == null || !wellString.IsValidTubing)
            {
                return;
            }
            
            // Tailpipes without a top depth are left out and never moved; the rest are ordered
            // from the top down.
            var sortedTailpipes = wellString.TailTubingSectionsOnly
                .Where(s => DataHelper.IsNotNaN(s.TopMeasuredDepth))
                .OrderBy(s => s.TopMeasuredDepth)
                .ToList();
            int affectedTubingIndex = sortedTailpipes.IndexOf(affectedTubingSection);
            // A section that is not among the selected tailpipes, including one whose own top is
            // NaN, leaves everything unchanged.
            if (affectedTubingIndex < 0)
            {
                // Should not be possible - not part of the well string. Nothing to do here
                return;
            }

            // Positive when moving deeper; for example, old top 2000 and new top 2100 give 100.
            double depthDistance = newTopDepth - affectedTubingSection.TopMeasuredDepth;
            // Starts as the affected section, so the first follower is placed directly under it.
            TubingSection prevTubingSection = sortedTailpipes[affectedTubingIndex];
            // Equipment in the affected section's range is moved first. The returned sequence
            // leaves out the equipment just moved, so later sections skip it.
            var equipmentsInRange = ApplyEquipmentOffset(wellString.EquipmentsInRange(), affectedTubingSection, depthDistance);  
            // Each later tailpipe is chained under the previous one, its top becoming the previous
            // section's new top plus that section's length. With the affected top moved to 2100
            // and a length of 300, the next top becomes 2400.
            for (int i = affectedTubingIndex + 1; i < sortedTailpipes.Count; i++)
            {
                var currTubingSection = sortedTailpipes[i];
                if (DataHelper.IsNaN(prevTubingSection.TopMeasuredDepth) || 
                    DataHelper.IsNaN(prevTubingSection.Length))
                {
                    // Should not be possible (excluded in selection above) but added for code safety
                    return;
                }

                // Equipment is moved while this section still has its old top, so its range still
                // covers where that equipment sits.
                equipmentsInRange = ApplyEquipmentOffset(equipmentsInRange, currTubingSection, depthDistance);

                // Locks with the transaction that is current for the default context. No
                // transaction is opened or committed here, so the caller's transaction carries
                // these changes.
                var trans = NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext);
                trans.Lock(currTubingSection);
                currTubingSection.TopMeasuredDepth = newTopDepth + prevTubingSection.Length;

                prevTubingSection = currTubingSection;
                newTopDepth = currTubingSection.TopMeasuredDepth;
            }
        }

        private static IEnumerable<Equipment> ApplyEquipmentOffset(IEnumerable<Equipment> equipments, 
            TubingSection tailpipe, double offset)
        {
            // A NaN or near-zero offset moves nothing and returns the input sequence as given.
            if(DataHelper.IsNaNOrAlmostZero(offset))
            {
                return equipments;
            }

            var trans = NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext);
            var handledEquipments = new List<Equipment>();

            // Each equipment within the tailpipe's current range has its location locked and its
            // downhole top depth moved by the offset.
            foreach (var eq in equipments)
            {
                if (tailpipe.EquipmentInRange(eq))
                {
                    trans.Lock(eq.Location);
                    eq.Location.DownholeLocation.TopMeasuredDepth += offset;
                    handledEquipments.Add(eq);
                }
            }
            // Except is deferred, so the remaining sequence is computed only when the next caller
            // enumerates it, and it drops the handled items by equality.
            return equipments.Except(handledEquipments);
        }

        #endregion CustomCode
    }
}
