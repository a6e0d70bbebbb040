/*
 * Wraps an implementation object that holds single-phase flow correlation settings: the chosen
 * correlation name plus the AGA drag factor, the Hazen-Williams C factor and the Panhandle A,
 * Panhandle B and Weymouth efficiencies. Every property getter reads straight from the typed
 * implementation, and every setter calls Util.WriteAccess on this object before writing through.
 * GetAttributeValue and SetAttributeValue fill string-keyed dictionaries with delegates that route
 * to those same properties, then pass the dictionary on to the base class. Equality goes through
 * OdtDomainObjectBase.OperatorEqualEqualHelper, and the hash code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable, Description(""), ExcludeFromCodeCoverage]
    public class SinglePhaseFlowCorrelation : ModelItem, ISinglePhaseFlowCorrelation
    {
        /// <summary>
        /// Returns the shared FlowCorrelation.SinglePhaseCorrelations list rather than anything
        /// held by this instance, so every object gives the same choices.
        /// </summary>
        public IEnumerable<string> GetCorrelations()
        {
            return FlowCorrelation.SinglePhaseCorrelations;
        }

        /// <summary>
        /// Whether this item counts as a validation context item depends only on the inherited
        /// IsGood flag.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return this.IsGood;
        }

        /// <summary>
        /// Passes a null accessor to the base, so FacadeAccessor-dependent members such as
        /// NullObject rely on whatever the base does with that null.
        /// </summary>
        internal SinglePhaseFlowCorrelation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal SinglePhaseFlowCorrelation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Casts the base Implementation on each access, so an implementation of any other type
        /// fails with InvalidCastException at the first property read or write.
        /// </summary>
        private IImplSinglePhaseFlowCorrelation TypedImplementation
        {
            get
            {
                return (IImplSinglePhaseFlowCorrelation)base.Implementation;
            }
        }

        /// <summary>
        /// Exposes the implementation interface type, not the facade type.
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplSinglePhaseFlowCorrelation);
            }
        }

        /// <summary>
        /// The attributes declare an allowed range of 1E-06 to 2 with a default of 1. The setter
        /// itself does not check the range; it only calls WriteAccess and forwards the value.
        /// </summary>
        [Description("AGA Drag Factor"), Validator(GreaterThanOrEqualTo = 1E-06, LessThanOrEqualTo = 2), DefaultValue(1)]
        public double AGADragFactor
        {
            get
            {
                return this.TypedImplementation.AGADragFactor;
            }
            set
            {
                // WriteAccess runs before the value reaches the implementation, and the same order
                // is kept in every setter below.
                Util.WriteAccess(this);
                this.TypedImplementation.AGADragFactor = value;
            }
        }

        /// <summary>
        /// The declared range is 0 to 200 with a default of 100; for example, 120 lies inside it
        /// and 250 lies outside.
        /// </summary>
        [Description("Hazen-Williams C Factor"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 200), DefaultValue(100)]
        public double CFactor
        {
            get
            {
                return this.TypedImplementation.CFactor;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.CFactor = value;
            }
        }

        /// <summary>
        /// This property has no Validator or DefaultValue attribute, so the setter forwards any
        /// string it is given.
        /// </summary>
        [Description("Correlation")]
        public string Correlation
        {
            get
            {
                return this.TypedImplementation.Correlation;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.Correlation = value;
            }
        }

        public virtual SinglePhaseFlowCorrelation NullObject
        {
            get
            {
                // Asks the host's admin to build a facade around a null implementation instead of
                // returning null.
                return this.FacadeAccessor.Host.Admin.ToFacade<SinglePhaseFlowCorrelation>((IDomainObjectImpl)null);
            }
        }

        /// <summary>
        /// Panhandle A, Panhandle B and Weymouth efficiencies all declare a range of 0 to 1 with a
        /// default of 1.
        /// </summary>
        [Description("PanHandle A Efficiency"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), DefaultValue(1)]
        public double PanHandleAEfficiency
        {
            get
            {
                return this.TypedImplementation.PanHandleAEfficiency;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.PanHandleAEfficiency = value;
            }
        }

        [Description("PanHandle B Efficiency"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), DefaultValue(1)]
        public double PanHandleBEfficiency
        {
            get
            {
                return this.TypedImplementation.PanHandleBEfficiency;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.PanHandleBEfficiency = value;
            }
        }

        [Description("Weymouth Efficiency"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), DefaultValue(1)]
        public double WeymouthEfficiency
        {
            get
            {
                return this.TypedImplementation.WeymouthEfficiency;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.WeymouthEfficiency = value;
            }
        }

        public static bool operator !=(SinglePhaseFlowCorrelation singlePhaseFlowCorrelation1, SinglePhaseFlowCorrelation singlePhaseFlowCorrelation2)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(singlePhaseFlowCorrelation1 == singlePhaseFlowCorrelation2);
        }

        public static bool operator ==(SinglePhaseFlowCorrelation singlePhaseFlowCorrelation1, SinglePhaseFlowCorrelation singlePhaseFlowCorrelation2)
        {
            // Both operands go to the shared helper, so how nulls and identity are handled is
            // decided there.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(singlePhaseFlowCorrelation1, singlePhaseFlowCorrelation2);
        }

        /// <summary>
        /// Registers one getter per property under a resolved string key. Because Add is used, a
        /// key already in the dictionary makes it throw ArgumentException.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add((StringResolver.mf5ztghr("", 2715)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).Correlation;
                });
            dict.Add((StringResolver.mf5ztghr("", 32691)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).AGADragFactor;
                });
            dict.Add((StringResolver.mf5ztghr("", 24577)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).PanHandleAEfficiency;
                });
            dict.Add((StringResolver.mf5ztghr("", 3585)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).PanHandleBEfficiency;
                });
            dict.Add((StringResolver.mf5ztghr("", 37094)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).CFactor;
                });
            dict.Add((StringResolver.mf5ztghr("", 64131)), (me) =>
                {
                    return (me as SinglePhaseFlowCorrelation).WeymouthEfficiency;
                });
            // The DurableId entry is added only when missing, so a key that is already present
            // stays in place and Add does not throw.
            if (!dict.ContainsKey((StringResolver.mf5ztghr("", 63954))))
            {
                dict.Add((StringResolver.mf5ztghr("", 63954)), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter((me) =>
                        {
                            return ((OdtDomainObjectBase)(me as SinglePhaseFlowCorrelation)).DurableId;
                        }));
            }

            // The base runs after this class's entries are in the dictionary.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Indexer assignment replaces existing entries instead of throwing, unlike the Add calls
        /// in GetAttributeValue.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Each setter casts the boxed value to the exact property type. A boxed int passed for
            // a double property throws InvalidCastException, and because "me as" yields null for a
            // foreign object, such an object throws NullReferenceException.
            dict[(StringResolver.mf5ztghr("", 2715))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).Correlation = ((System.String)(value));
            };
            dict[(StringResolver.mf5ztghr("", 32691))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).AGADragFactor = ((System.Double)(value));
            };
            dict[(StringResolver.mf5ztghr("", 24577))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).PanHandleAEfficiency = ((System.Double)(value));
            };
            dict[(StringResolver.mf5ztghr("", 3585))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).PanHandleBEfficiency = ((System.Double)(value));
            };
            dict[(StringResolver.mf5ztghr("", 37094))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).CFactor = ((System.Double)(value));
            };
            dict[(StringResolver.mf5ztghr("", 64131))] = (me, value) =>
            {
                (me as SinglePhaseFlowCorrelation).WeymouthEfficiency = ((System.Double)(value));
            };
            // The base runs last and can replace entries that this method set.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {
            // Cast with as, so t is null either when o is null or when o is some other type.
            SinglePhaseFlowCorrelation t = o as SinglePhaseFlowCorrelation;
            // Only a non-null object of another type returns false here. A null o falls through
            // and is compared with this by the == operator.
            if ((o != null) && ((object)t == null))
            {
                return false;
            }

            return this == t;
        }

        public override int GetHashCode()
        {
            // The hash comes from DurableId alone, so objects with the same DurableId hash to the
            // same value.
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        /// Creation arguments that carry only a name, with a parameterless constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class SinglePhaseFlowCorrelationCreateArgs : ICreateArgs
        {
        #region "ICreateArgs properties"
            /// <summary>
            /// Backing field for name; it stays null until a value is set.
            /// </summary>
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
        #endregion

            public SinglePhaseFlowCorrelationCreateArgs(
                )
            {
            }
        }
    }
}
