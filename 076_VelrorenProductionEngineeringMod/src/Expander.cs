/*
 * Expander is a pump-derived domain facade whose own state is a single Route value held in an
 * IImplExpander implementation object. Reads of Route go straight to that object, and writes first
 * pass Util.WriteAccess. It overrides the pump's main code and validation hooks, and it creates an
 * ExpanderEquipmentWriter for keyword output. It registers Route in the name-keyed getter and
 * setter tables used for generic attribute access, then lets Pump and its bases add their own
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;


using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("")]
    public class Expander : Pump, IExpander
    {
        /// <summary>
        /// Replaces the PUMPD code that Pump.GetMainCode returns, so a virtual call on an expander
        /// yields EXPANDER.
        /// </summary>
        public override string GetMainCode()
        {
            return "EXPANDER";
        }
        /// <summary>
        /// Only active expanders take part in validation; an inactive one returns false whatever
        /// its values are.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }
        /// <summary>
        /// The colon and the name are appended only when Name is non-empty. With Name "E-1" the
        /// result is Validation_Expander + Validation_Colon + "E-1"; with a null or empty name it
        /// is just Validation_Expander.
        /// </summary>
        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_Expander + (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        /// <summary>
        /// Each call builds a new writer bound to this expander and the supplied base writer;
        /// nothing is cached.
        /// </summary>
        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return new ExpanderEquipmentWriter(this, baseWriter);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class ExpanderCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get
                {
                    return this.m_Name;
                }

                set
                {
                    this.m_Name = value;
                }
            }
        }
        /// <summary>
        /// The accessor given here is passed to the base along with the implementation object.
        /// </summary>
        internal Expander(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Builds the facade with a null accessor and only the implementation object.
        /// </summary>
        internal Expander(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }



        /// <summary>
        /// Typed view of the base Implementation; the cast throws InvalidCastException if the
        /// implementation is not an IImplExpander.
        /// </summary>
        private IImplExpander Impl
        {
            get
            {
                return ((IImplExpander)(this.Implementation));
            }
        }

        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplExpander);
            }
        }


        /// <summary>
        /// Asks the host's admin for the facade that stands for a null implementation, typed as
        /// Expander.
        /// </summary>
        public virtual Expander NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<Expander>(null);
            }
        }

        [Description("Pump Route")]
        public PumpRoute Route
        {
            get
            {
                return this.Impl.Route;
            }

            // WriteAccess runs before the assignment, so if it throws, Route is left unchanged.
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Route = value;
            }
        }



        /// <summary>
        /// This class adds its getters before calling the base. Add throws ArgumentException if
        /// Route is already present, while DurableId is added only when no entry for it exists yet.
        /// </summary>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Route", (me) => (me as Expander).Route);
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => (me as Expander).DurableId);
            }
            base.GetAttributeValue(dict);
            return;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            return;
        }

        /// <summary>
        /// The indexer replaces an existing Route setter instead of throwing. The cast to PumpRoute
        /// throws if the boxed value has another type.
        /// </summary>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["Route"] = (me, value) => { (me as Expander).Route = (PumpRoute)value; return; };
            base.SetAttributeValue(dict);
            return;
        }

        /// <summary>
        /// An object of another type is unequal at once; null or another Expander goes to the ==
        /// operator.
        /// </summary>
        public override bool Equals(object o)
        {
            Expander thatAsT = o as Expander;
            if (o != null && thatAsT == null)
            {
                return false;
            }

            return this == thatAsT;
        }

        /// <summary>
        /// Hashes by DurableId alone.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator != (Expander expander1, Expander expander2)
        {
            return !(expander1 == expander2);
        }

        /// <summary>
        /// Both operators go through OperatorEqualEqualHelper; != is the plain negation of ==.
        /// </summary>
        public static bool operator ==(Expander expander1, Expander expander2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Expander>(expander1, expander2);
        }
    }
}
