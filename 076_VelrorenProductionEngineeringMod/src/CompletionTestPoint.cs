/*
 * Holds one test point of rate and pressure readings tied to a FluidLink, as a facade over an
 * IImplCompletionTestPoint implementation object. Each property reads from or writes to that
 * implementation, and every setter calls Util.WriteAccess before it changes anything. IsDefined
 * checks the chosen flow rate and the pressures against NaN, non-positive values and a fixed
 * threshold, using GetEffectiveReservoirPressure to pick the reservoir pressure that applies.
 * Name-keyed getter and setter delegates expose the same properties to the base class. Equality is
 * delegated to a shared helper, and hashing uses DurableId.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ChasingTechnique = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class CompletionTestPoint : ModelItem, ICompletionTestPoint
    {
        /// <summary>
        /// Lower bound for both pressure checks in IsDefined; the comparison is strict, so 101352.8
        /// fails and 101352.9 passes.
        /// </summary>
        private const double NegativePressureThreshold = 101352.9;

        /// <summary>
        /// Built once in the static constructor and shared by all instances; GetChasingTechnique
        /// passes it unchanged to the base rule lookup.
        /// </summary>
        private static readonly Dictionary<string, ICollection<Type>> ChasingRules;

        static CompletionTestPoint()
        {
            // Only the "FluidLink" property has an entry, mapped to a set of seven types; other
            // property names have no rule here.
            ChasingRules = new Dictionary<string, ICollection<Type>>
            {
                { "FluidLink", new HashSet<Type>
                    {
                        typeof(WorkspaceDataRoot),
                        typeof(Model),
                        typeof(Network),
                        typeof(WellHead),
                        typeof(Borehole),
                        typeof(WellString),
                        typeof(FluidLink)
                    }
                }
            };
        }

        /// <summary>
        /// Throws NullReferenceException if fluidLink is null. When the link's test type is
        /// CalculatePws, the caller's formationPressure is returned and the stored
        /// StaticReservoirPressure is ignored; for any other test type the stored value wins.
        /// </summary>
        public double GetEffectiveReservoirPressure(FluidLink fluidLink, double formationPressure)
        {
            return (fluidLink.CompletionTestType != CompletionTestType.CalculatePws) ? StaticReservoirPressure : formationPressure;
        }

        /// <summary>
        /// Returns true only when every check passes; the first failing check returns false at
        /// once.
        /// </summary>
        public bool IsDefined(bool isGasCompletion, FluidLink fluidLink, double formationPressure, bool checkPws = true)
        {
            // The rate tested depends on the caller's flag: for a gas completion with GasFlowRate
            // 0 and LiquidFlowRate 50, the check fails even though a liquid rate exists.
            double num = isGasCompletion ? GasFlowRate : LiquidFlowRate;
            if (DataHelper.IsNaN(num) || num <= 0.0)
            {
                return false;
            }
            double bottomHoleFlowingPressure = BottomHoleFlowingPressure;
            // Pwf must be a number and not below the threshold; a NaN or a value of 100000 both
            // make the point undefined.
            if (DataHelper.IsNaN(bottomHoleFlowingPressure) || bottomHoleFlowingPressure < NegativePressureThreshold)
            {
                return false;
            }
            // Passing checkPws as false skips the reservoir check, so fluidLink and
            // formationPressure are then not read at all.
            if (checkPws)
            {
                double effectiveReservoirPressure = GetEffectiveReservoirPressure(fluidLink, formationPressure);
                if (DataHelper.IsNaN(effectiveReservoirPressure) || effectiveReservoirPressure < NegativePressureThreshold)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool IsValidationContextItem()
        {
            // Reads through the linked FluidLink facade, so it depends on that link being set.
            return FluidLink.UseTestData;
        }

        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            return GetChasingTechniqueFromRules(propertyName, cloningContext, ChasingRules, null);
        }

        [ExcludeFromCodeCoverage]
        public class CompletionTestPointCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string Name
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
        /// Passes a null accessor to the base constructor.
        /// </summary>
        internal CompletionTestPoint(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal CompletionTestPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplCompletionTestPoint Impl
        {
            get
            {
                // Direct cast: if the base implementation is not an IImplCompletionTestPoint,
                // every property access throws InvalidCastException.
                return (IImplCompletionTestPoint)base.Implementation;
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplCompletionTestPoint);
            }
        }

        [Description("Bottom Hole Flowing Pressure, Pwf")]
        [UnitMeasurement("Pressure")]
        public double BottomHoleFlowingPressure
        {
            get
            {
                return Impl.BottomHoleFlowingPressure;
            }
            set
            {
                // The write-access call comes before the value is stored, so if it throws, the
                // implementation is left unchanged.
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.BottomHoleFlowingPressure = value;
            }
        }

        [Description("")]
        public FluidLink FluidLink
        {
            get
            {
                // Converts the stored implementation link back into a FluidLink facade through the
                // host's admin object.
                return base.FacadeAccessor.Host.Admin.ToFacade<FluidLink>(Impl.FluidLink);
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // The result of ToImpl is cast to IImplFluidLink, so an object that does not
                // convert to that interface throws InvalidCastException.
                Impl.FluidLink = (IImplFluidLink)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Gas Flow Rate")]
        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                return Impl.GasFlowRate;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.GasFlowRate = value;
            }
        }

        [Description("Liquid Flow Rate")]
        [UnitMeasurement("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get
            {
                return Impl.LiquidFlowRate;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.LiquidFlowRate = value;
            }
        }

        public virtual CompletionTestPoint NullObject
        {
            get
            {
                // Asks the host to make a facade from a null implementation rather than returning
                // a C# null.
                return base.FacadeAccessor.Host.Admin.ToFacade<CompletionTestPoint>(null);
            }
        }

        [Description("Reservoir Pressure, Pws")]
        [UnitMeasurement("Pressure")]
        public double StaticReservoirPressure
        {
            get
            {
                return Impl.StaticReservoirPressure;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.StaticReservoirPressure = value;
            }
        }

        public static bool operator !=(CompletionTestPoint completionTestPoint1, CompletionTestPoint completionTestPoint2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(completionTestPoint1 == completionTestPoint2);
        }

        public static bool operator ==(CompletionTestPoint completionTestPoint1, CompletionTestPoint completionTestPoint2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(completionTestPoint1, completionTestPoint2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws if the key is already in the dictionary, so these property names must not
            // have been added before this override runs.
            dict.Add("LiquidFlowRate", delegate(object me)
            {
                return ((CompletionTestPoint)me).LiquidFlowRate;
            });
            dict.Add("GasFlowRate", delegate(object me)
            {
                return ((CompletionTestPoint)me).GasFlowRate;
            });
            dict.Add("StaticReservoirPressure", delegate(object me)
            {
                return ((CompletionTestPoint)me).StaticReservoirPressure;
            });
            dict.Add("BottomHoleFlowingPressure", delegate(object me)
            {
                return ((CompletionTestPoint)me).BottomHoleFlowingPressure;
            });
            dict.Add("FluidLink", delegate(object me)
            {
                return ((CompletionTestPoint)me).FluidLink;
            });
            // The guard means an existing DurableId getter is kept and no duplicate-key exception
            // is raised.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", delegate(object me)
                {
                    return ((CompletionTestPoint)me).DurableId;
                });
            }
            // The base class is called after this class's entries have been added.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer replaces any existing entry instead of throwing. The (double) cast
            // unboxes, so the value must be a boxed double; a boxed int throws
            // InvalidCastException.
            dict["LiquidFlowRate"] = delegate(object me, object value)
            {
                ((CompletionTestPoint)me).LiquidFlowRate = (double)value;
            };
            dict["GasFlowRate"] = delegate(object me, object value)
            {
                ((CompletionTestPoint)me).GasFlowRate = (double)value;
            };
            dict["StaticReservoirPressure"] = delegate(object me, object value)
            {
                ((CompletionTestPoint)me).StaticReservoirPressure = (double)value;
            };
            dict["BottomHoleFlowingPressure"] = delegate(object me, object value)
            {
                ((CompletionTestPoint)me).BottomHoleFlowingPressure = (double)value;
            };
            dict["FluidLink"] = delegate(object me, object value)
            {
                ((CompletionTestPoint)me).FluidLink = (FluidLink)value;
            };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            CompletionTestPoint completionTestPoint = o as CompletionTestPoint;
            // A non-null object of another type is unequal. A null argument falls through, so the
            // result then comes from the == helper.
            if (o != null && ReferenceEquals(completionTestPoint, null))
            {
                return false;
            }
            return this == completionTestPoint;
        }

        public override int GetHashCode()
        {
            // The hash comes only from DurableId, so two facades with the same DurableId hash
            // alike.
            return base.DurableId.GetHashCode();
        }
    }
}
