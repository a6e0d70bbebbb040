using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   [Serializable]
  
        [Description("")]
    [ExcludeFromCodeCoverage]
    public class PositionedTubingSection : ModelItem, IPositionedTubingSection
    {
        #region ODT

        /// <summary>
        /// Gets an interface type specific to this class
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplPositionedTubingSection); }
        }

        /// <summary>
        /// Tubing section collar outer diameter
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [Description("Tubing section collar outer diameter")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [System.ComponentModel.DefaultValue(0.00000)]
        public double CollarOD
        {
            get { return _implementation.CollarOD; }
            set
            {
                Util.WriteAccess(this);
                _implementation.CollarOD = value;
            }
        }

        /// <summary>
        /// NullObject is the DataObject in a special state representing a null reference.
        /// </summary>
        public virtual PositionedTubingSection NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<PositionedTubingSection>(null);
            }
        }

        [Description("")]
        public PerforationAnalysisOperation Operation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<PerforationAnalysisOperation>(_implementation.Operation); }
            set
            {
                Util.WriteAccess(this);
                _implementation.Operation = (IImplPerforationAnalysisOperation)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Type of position
        /// </summary>
        [Description("Type of position")]
        public TubingSectionPositionType PositionType
        {
            get { return _implementation.PositionType; }
            set
            {
                Util.WriteAccess(this);
                _implementation.PositionType = value;
            }
        }

        /// <summary>
        /// Tubing section stand-off
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [Description("Tubing section stand-off")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [System.ComponentModel.DefaultValue(0.00000)]
        public double StandOff
        {
            get { return _implementation.StandOff; }
            set
            {
                Util.WriteAccess(this);
                _implementation.StandOff = value;
            }
        }

        [Description("")]
        public TubingSection TubingSection
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<TubingSection>(_implementation.TubingSection); }
            set
            {
                Util.WriteAccess(this);
                _implementation.TubingSection = (IImplTubingSection)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        #endregion
        #region Constructors

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class PositionedTubingSectionCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get
                {
                    return m_Name;
                }

                set
                {
                    m_Name = value;
                }
            }
        }

        /// <summary>
        /// Do not use this constructor. This constructor is needed for object activation when loading from database and for object creation during copies.
        /// </summary>
        internal PositionedTubingSection(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        /// <summary>
        /// Do not use this constructor. This constructor is needed for object activation when loading from database and for object creation during copies.
        /// </summary>
        internal PositionedTubingSection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        #endregion

        private IImplPositionedTubingSection _implementation
        {
            get { return (IImplPositionedTubingSection) Implementation; }
        }

        /// <summary>
        /// Compare Equality b/w Two facade object(probably not created in this class)
        /// </summary>
        /// <param name="positionedTubingSection1">The PositionedTubingSection1.</param>
        /// <param name="positionedTubingSection2">The PositionedTubingSection2.</param>
        /// <returns></returns>
        public static bool operator !=(PositionedTubingSection positionedTubingSection1,PositionedTubingSection positionedTubingSection2)
        {
            return !(positionedTubingSection1 == positionedTubingSection2);
        }

        /// <summary>
        /// Compare Equality b/w Two facade object(probably not created in this class)
        /// </summary>
        /// <param name="PositionedTubingSection1">The PositionedTubingSection1.</param>
        /// <param name="PositionedTubingSection2">The PositionedTubingSection2.</param>
        /// <returns></returns>
        public static bool operator ==(PositionedTubingSection positionedTubingSection1, PositionedTubingSection positionedTubingSection2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(positionedTubingSection1, positionedTubingSection2);
        }

        #region OdtDictionary Evaluators
        /// <summary>
        /// For each leaf value, stick a getter into the dictionary with a lambda returning the value. Note that for most
        /// attributes this just copies what is in the slot so the cost of computing the dictionary is not great.
        /// 
        /// Attributes with expensive "getters" should not be put in the dictionary unless they are really needed.
        /// </summary>
        /// <param name="dict"></param>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(@"PositionType",(me => (me as PositionedTubingSection).PositionType));
            dict.Add(@"StandOff",(me => (me as PositionedTubingSection).StandOff));
            dict.Add(@"CollarOD",(me => (me as PositionedTubingSection).CollarOD));
            dict.Add(@"Operation",(me => (me as PositionedTubingSection).Operation));
            dict.Add(@"TubingSection",(me => (me as PositionedTubingSection).TubingSection));
            if (!dict.ContainsKey(@"DURABLE_ID"))
            {
                dict.Add(@"DURABLE_ID",(me => ((OdtDomainObjectBase)(me as PositionedTubingSection)).DurableId));

            }

            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when outgoing references are being broken.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// For each leaf value, stick a setter into the dictionary with a lambda accepting the value. Note that for most
        /// attributes this just copies the value into the slot.
        /// </summary>
        /// <param name="dict"></param>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[@"PositionType"] = ((me,value) => (me as PositionedTubingSection).PositionType = (TubingSectionPositionType) value);
            dict[@"StandOff"] = ((me,value) => (me as PositionedTubingSection).StandOff = (double) value);
            dict[@"CollarOD"] = ((me,value) => (me as PositionedTubingSection).CollarOD = (double) value);
            dict[@"Operation"] = ((me,value) => (me as PositionedTubingSection).Operation = (PerforationAnalysisOperation) value);
            dict[@"TubingSection"] = ((me,value) => (me as PositionedTubingSection).TubingSection = (TubingSection) value);
            base.SetAttributeValue(dict);
        }
        #endregion
    
        /// <summary>
        /// Gets hash code
        /// </summary>
        public override int GetHashCode ()
        {
            return DurableId.GetHashCode();	
        }

		/// <summary>
        /// Determines whether the specified object is equal to this PositionedTubingSection.
        /// </summary>
        /// <param name="o">The object to compare with this instance.</param>
        /// <returns>true if this object is equals to the specified object; otherwise, false.</returns>
        public override bool Equals(object o)
        {
            PositionedTubingSection other_o = o as PositionedTubingSection;
            if (o != null && other_o == null)
                return false;

            return (this == other_o);
        }

        /// <summary>
        ///  Get the outer diameter for this PositionedTubing section.
        /// </summary>
        /// <returns></returns>
        public double GetOuterDiameter()
        {
            if (TubingSection != null)
            {
                return TubingSection.GetOuterDiameter();
            }
            else
            {
                return Double.NaN;
            }
        }

        /// <summary>
        ///  Get material type and density below of perforation interval.
        /// </summary>
        /// <returns></returns>
        public System.Tuple<AnnulusMaterialType, double> SetSectionAnnulusMaterial(double perforationDepth)
        {
            AnnulusMaterialType annulusType;
            double annulusDensity;

            if (!TubingSection.WellString.IsValidTubing)
            {
                double cementTop = TubingSection.CementTop;
                if (cementTop <= perforationDepth)
                {
                    annulusType = AnnulusMaterialType.Cement;
                    annulusDensity = TubingSection.CementDensity;
                }
                else
                {
                    annulusType = TubingSection.AnnulusMaterialType;
                    annulusDensity = TubingSection.AnnulusMaterialDensity;
                }
            }
            else
            {
                annulusType = TubingSection.AnnulusMaterialType;
                annulusDensity = TubingSection.AnnulusMaterialDensity;
            }

            return global::System.Tuple.Create(annulusType, annulusDensity);
        }
    }
}
