/*
 * Extends GeographicSurvey with a Flowline reference, stored as an implementation object and
 * exposed as a facade converted by the host admin. Attribute getters add a Flowline entry and an
 * id entry mapped to DurableId, and attribute setters add a Flowline entry, before each method
 * hands the same dictionary to the base class. Equality and hashing follow the same
 * DurableId-based pattern as DataItem, and a nested argument class carries a name for creation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System.ComponentModel;
    using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

    [Serializable, Description(DetailedGeographicSurvey.DescriptionDocString), ExcludeFromCodeCoverage]
    public partial class DetailedGeographicSurvey : GeographicSurvey, IDetailedGeographicSurvey
    {
        internal DetailedGeographicSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Hands the base a null accessor when only the implementation is supplied.
        /// </summary>
        internal DetailedGeographicSurvey(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Casts Implementation afresh on each access; a non-matching implementation makes every
        /// Flowline access throw InvalidCastException.
        /// </summary>
        private IImplDetailedGeographicSurvey Impl
        {
            get
            {
                return (IImplDetailedGeographicSurvey)Implementation;
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplDetailedGeographicSurvey);
            }
        }

        [Description(DetailedGeographicSurvey.FlowlineDocString)]
        public Flowline Flowline
        {
            get
            {
                // Wraps the stored implementation in a Flowline facade on each read.
                return FacadeAccessor.Host.Admin.ToFacade<Flowline>(this.Impl.Flowline);
            }
            
            set
            {
                Util.WriteAccess(this);
                // Converts the facade back with ToImpl; the IImplFlowline cast throws if the host
                // admin returns another implementation type.
                this.Impl.Flowline = (IImplFlowline)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Virtual, so subclasses can supply a null facade of their own type; here it converts a
        /// null implementation through the host admin.
        /// </summary>
        public virtual DetailedGeographicSurvey NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<DetailedGeographicSurvey>(null);
            }
        }

        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("Npe.Imp.DataGathering.DetailedGeographicSurvey.Flowline", me => (me as DetailedGeographicSurvey).Flowline);
            // The ContainsKey guard keeps Add from throwing when the id key was already registered
            // in the same dictionary, whereas the Flowline Add above has no such guard.
            if(!dict.ContainsKey(@"Npe.Imp.DataGathering.DetailedGeographicSurvey.id"))
            {
                dict.Add(@"Npe.Imp.DataGathering.DetailedGeographicSurvey.id", me => (me as DetailedGeographicSurvey).DurableId);
            }
            // The base class then adds its own entries to the same dictionary, after the two
            // above.
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // No setter is registered for the id key that GetAttributeValue adds.
            dict["Npe.Imp.DataGathering.DetailedGeographicSurvey.Flowline"] = (me, value) => {(me as DetailedGeographicSurvey).Flowline = (Flowline)value;};
            // Base setters are written after this one through the indexer, so a base entry with
            // the same key would replace it.
            base.SetAttributeValue(dict);
        }
        /// <summary>
        /// Returns false at once for a non-null object of another type; null and surveys are
        /// decided by the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            var detailedGeographicSurvey = o as DetailedGeographicSurvey;
            if(o != null && (object)detailedGeographicSurvey == null)
            {
                return false;
            }
            return this == detailedGeographicSurvey;
        }
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        public static bool operator !=(DetailedGeographicSurvey detailedGeographicSurvey1, DetailedGeographicSurvey detailedGeographicSurvey2)
        {
            return !(detailedGeographicSurvey1 == detailedGeographicSurvey2);
        }
        public static bool operator ==(DetailedGeographicSurvey detailedGeographicSurvey1, DetailedGeographicSurvey detailedGeographicSurvey2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(detailedGeographicSurvey1, detailedGeographicSurvey2);
        }

		/// <summary>
		/// Carries only a name for creating a survey; the name stays null until assigned.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class DetailedGeographicSurveyCreateArgs : ICreateArgs
        {
            private string m_Name;
            
            public string name {
                get {
                    return m_Name;
                }
                set {
                    m_Name = value;
                }
            }
        }
    }
}
