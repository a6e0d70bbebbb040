/*
 * Wraps an implementation object as a facade for a geothermal survey linked to a borehole. Each
 * read and write goes through the impl property, which casts the base Implementation to
 * IImplBoreholeGeothermalSurvey. The Borehole property converts values between facade and
 * implementation forms through FacadeAccessor.Host.Admin, and its setter calls Util.WriteAccess
 * before assigning. GetAttributeValue and SetAttributeValue fill name-keyed getter and setter
 * tables, adding this class's entries before the base adds its own. Equality runs through
 * OperatorEqualEqualHelper, while hashing uses DurableId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Geothermal survey attached to a borehole.
    /// </summary>
    [Serializable]    
    [ExcludeFromCodeCoverage]
    [Description("")]
    public class BoreholeGeothermalSurvey: GeothermalSurvey, IBoreholeGeothermalSurvey
    {
        #region Constructors

        /// <summary>
        /// Hands both the accessor and the implementation unchanged to the base constructor.
        /// </summary>
        internal BoreholeGeothermalSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Same as the other constructor, except that the base receives a null accessor.
        /// </summary>
        internal BoreholeGeothermalSurvey(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// A direct cast, not 'as': if Implementation is not an IImplBoreholeGeothermalSurvey,
        /// every access throws InvalidCastException instead of yielding null. The target type is
        /// the one InterfaceType reports.
        /// </summary>
        private IImplBoreholeGeothermalSurvey impl
        {
            get
            {
                return (IImplBoreholeGeothermalSurvey)this.Implementation;
            }
        }
        #endregion Properties

        #region Operators

		/// <summary>Tests two instances for equality.</summary>
        /// <param name="boreholeGeothermalSurvey1">A BoreholeGeothermalSurvey instance to compare</param>
        /// <param name="boreholeGeothermalSurvey2">A BoreholeGeothermalSurvey instance to compare</param>
        /// <returns>True - if boreholeGeothermalSurvey1 and boreholeGeothermalSurvey2 are equal</returns>
        public static bool operator ==(BoreholeGeothermalSurvey boreholeGeothermalSurvey1, BoreholeGeothermalSurvey boreholeGeothermalSurvey2)
        {
            // Both arguments, nulls included, go to the shared base helper, and Equals also ends
            // here, so the two agree on what counts as equal.
            return OperatorEqualEqualHelper(boreholeGeothermalSurvey1, boreholeGeothermalSurvey2);
        }

        /// <summary>Tests two instances for non-equality.</summary>
        /// <param name="boreholeGeothermalSurvey1">A BoreholeGeothermalSurvey instance to be compared</param>
        /// <param name="boreholeGeothermalSurvey2">A BoreholeGeothermalSurvey instance to be compared</param>
		/// <returns>True - if boreholeGeothermalSurvey1 and boreholeGeothermalSurvey2 are not equal</returns>
        public static bool operator !=(BoreholeGeothermalSurvey boreholeGeothermalSurvey1, BoreholeGeothermalSurvey boreholeGeothermalSurvey2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(boreholeGeothermalSurvey1 == boreholeGeothermalSurvey2);
        }

        #endregion Operators
    
        #region Methods

        /// <summary>Determines if two facade instances are the same.</summary>
		///  <param name="o">The object to be compared with this instance</param>
		/// <returns>true if the instances are the same, false if not.</returns>		
        public override bool Equals(object o)
        {
            // 'as' yields null both for a null o and for an object of another type; the next check
            // tells these two cases apart.
            BoreholeGeothermalSurvey boreholeGeothermalSurvey = o as BoreholeGeothermalSurvey;
            // Only a non-null object of a foreign type is rejected here. A null o falls through
            // and is compared with == against null.
            if (o != null && boreholeGeothermalSurvey == null)
            {
                return false;
            }
            else
            {
                return this == boreholeGeothermalSurvey;
            }
        }

        /// <summary>Overridden GetHashCode</summary>
        public override int GetHashCode()
        {
            // The hash comes from DurableId alone, so facades that Equals treats as equal must
            // share a DurableId for hashed collections to find them.
            return DurableId.GetHashCode();
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws if the key already exists, so "Borehole" must not be in dict yet. Because
            // this runs before the base call, this class's entries go in first.
            dict.Add("Borehole", me => (me as BoreholeGeothermalSurvey).Borehole);
                // DurableId is added only when absent, because an override in a derived class may
                // already have registered it and a second Add would throw.
                if (!dict.ContainsKey("DurableId"))
                {
                    dict.Add("DurableId", me => (me as OdtDomainObjectBase).DurableId);
                }
                base.GetAttributeValue(dict);
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any existing setter instead of throwing. The cast lets null
            // through but throws InvalidCastException for any value that is not a Borehole.
            dict["Borehole"] = (me, value) => (me as BoreholeGeothermalSurvey).Borehole = (Borehole)value;
            base.SetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        #endregion Methods
    
        #region Nested Types

        [ExcludeFromCodeCoverage]
        public class BoreholeGeothermalSurveyCreateArgs : ICreateArgs
        {
            /// <summary>
            /// The only state of the create arguments, read and written through the lower-case name
            /// property.
            /// </summary>
            private string m_Name;

            /// <summary>Name.</summary>
			public string name { get { return m_Name; } set { m_Name = value; } }
        }

        #endregion Nested Types
    
        #region Static
        /// <summary>
        /// Lets callers learn the implementation interface without an instance; it matches the cast
        /// in impl.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplBoreholeGeothermalSurvey);
            }
        }
        #endregion Static

        #region Other

        /// <summary>Borehole attribute.</summary>
		[Description("")]
        public Borehole Borehole { get { return FacadeAccessor.Host.Admin.ToFacade<Borehole>(impl.Borehole); } set { Util.WriteAccess(this); impl.Borehole = (IImplBorehole)FacadeAccessor.Host.Admin.ToImpl(value); } }
		public virtual BoreholeGeothermalSurvey NullObject
		{
			get
			{
				// Asks the host to build a facade from a null implementation; what comes back is
				// decided by ToFacade.
				return FacadeAccessor.Host.Admin.ToFacade<BoreholeGeothermalSurvey>(null);
			}
		}
        #endregion Other
    }
}
