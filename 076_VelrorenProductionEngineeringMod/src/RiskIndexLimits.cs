/*
 * Holds four risk-index thresholds (Negligible, Low, Moderate, High) as a facade over an
 * implementation object, with preset groups for MAOP/erosion, corrosion and corrosion TPA. Each
 * property getter reads the implementation, and each setter calls Util.WriteAccess before storing
 * the value. The Set*Defaults methods assign all four thresholds through those setters. IsValid
 * guards GetErosionEngineKeywordLine, and the attribute dictionaries expose the same four values
 * by name. Equality is delegated to a shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    //PRQA S 2106 EOF
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class RiskIndexLimits : ModelItem, IRiskIndexLimits
    {
        public const double MetricToSiFactor = 3.168753554945395E-11;
        /// <summary>
        /// The MAOP defaults run 0.01, 0.4, 0.8 and 1.0, rising from Negligible to High.
        /// </summary>
        public const double NegligibleDefault = 1.0 / 100.0;
        public const double LowDefault = 4.0 / 10.0;
        public const double ModerateDefault = 8.0 / 10.0;
        public const double HighDefault = 1.0;
        /// <summary>
        /// Each corrosion tier is ten times the one before it up to Moderate, and High is about
        /// five times Moderate.
        /// </summary>
        public const double CorrosionNegligibleDefault = 8.048774025093361E-14;
        public const double CorrosionLowDefault = 8.04877402509336E-13;
        public const double CorrosionModerateDefault = 8.048774025093361E-12;
        public const double CorrosionHighDefault = 4.024386727358860E-11;
        /// <summary>
        /// Each corrosion TPA default is one tenth of the matching corrosion default.
        /// </summary>
        public const double CorrosionTpaNegligibleDefault = 8.04877402509336E-15;
        public const double CorrosionTpaLowDefault = 8.04877402509336E-14;
        public const double CorrosionTpaModerateDefault = 8.048774025093361E-13;
        public const double CorrosionTpaHighDefault = 4.024386727358860E-12;

        [ExcludeFromCodeCoverage]
        public class RiskIndexLimitsCreateArgs : ICreateArgs
        {
            private string m_Name;

            //PRQA S 2377 4
            /// <summary>
            ///     Implement ICreateArgs
            /// </summary>
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        #region Methods
        /// <summary>
        /// Erosion has no constants of its own and takes the same four values as MAOP.
        /// </summary>
        public void SetErosionDefaults()
        {
            SetMAOPDefaults();
        }

        /// <summary>
        /// The four assignments go through the property setters, so each one makes its own
        /// Util.WriteAccess call.
        /// </summary>
        public void SetCorrosionDefaults()
        {
            Negligible = CorrosionNegligibleDefault;
            Low = CorrosionLowDefault;
            Moderate = CorrosionModerateDefault;
            High = CorrosionHighDefault;
        }

        public void SetCorrosionTpaDefaults()
        {
            Negligible = CorrosionTpaNegligibleDefault;
            Low = CorrosionTpaLowDefault;
            Moderate = CorrosionTpaModerateDefault;
            High = CorrosionTpaHighDefault;
        }

        public void SetMAOPDefaults()
        {
            Negligible = NegligibleDefault;
            Low = LowDefault;
            Moderate = ModerateDefault;
            High = HighDefault;
        }

        public string GetErosionEngineKeywordLine()
        {
            // A NaN in any threshold stops formatting, so callers get an empty string instead of a
            // line containing "NaN" and must check for it.
            if (!IsValid())
            {
                NuLogger.Error(@"Cannot get erosion Risk Index limit keyword line for invalid values");
                return string.Empty;
            }

            // string.Format renders the doubles with the current culture, so the decimal separator
            // in the line follows that culture.
            string erosionEngineKeywordLine = string.Format(@"ERROSION_THRESHOLD_HIGH {0} MODERATE {1} LOW {2} NEGLIGIBLE {3}", Negligible, Low, Moderate, High);

            return erosionEngineKeywordLine;
        }

        public bool IsValid()
        {
            // Only NaN is rejected. Ascending order, infinity and sign are not checked, so any
            // four non-NaN values pass.
            return DataHelper.IsNotNaN(Negligible) &&
                   DataHelper.IsNotNaN(Low) &&
                   DataHelper.IsNotNaN(Moderate) && 
                   DataHelper.IsNotNaN(High);
        }
        #endregion

        #region CTORsAndIPLMethods
        /// <summary>
        /// Passes a null facade accessor to the base, unlike the two-argument constructor.
        /// </summary>
        internal RiskIndexLimits(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        internal RiskIndexLimits(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }
        #endregion

        #region AccessMethods
        /// <summary>
        /// The cast throws InvalidCastException on any property access if the implementation object
        /// does not implement IImplRiskIndexLimits.
        /// </summary>
        private IImplRiskIndexLimits Impl => (IImplRiskIndexLimits) (Implementation);
        #endregion IDO Methods

        #region IDOProperties and Methods Access
        //PRQA S 3218 EOF

        #region IDOProperties
        /// <summary>
        ///     Gets the type that identifies the implementation type of the implementation object associated with this facade
        ///     object.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof (IImplRiskIndexLimits);
            }
        }

        /// <summary>
        ///     Gets or sets the attribute Humans will see and be able to modify.
        /// </summary>
        [Description("")]
        public double High //PRQA S 2426
        {
            get { return Impl.High; }
            set
            {
                // Util.WriteAccess is called before the new value reaches the implementation, and
                // every setter in this class keeps that order.
                Util.WriteAccess(this);
                Impl.High = value;
            }
        }

        /// <summary>
        ///     Gets or sets the attribute Humans will see and be able to modify.
        /// </summary>
        [Description("")]
        public double Low //PRQA S 2426
        {
            get { return Impl.Low; }
            set
            {
                Util.WriteAccess(this);
                Impl.Low = value;
            }
        }

        /// <summary>
        ///     Gets or sets the attribute Humans will see and be able to modify.
        /// </summary>
        [Description("")]
        public double Moderate //PRQA S 2426
        {
            get { return Impl.Moderate; }
            set
            {
                Util.WriteAccess(this);
                Impl.Moderate = value;
            }
        }

        /// <summary>
        ///     Gets or sets the attribute Humans will see and be able to modify.
        /// </summary>
        [Description("")]
        public double Negligible //PRQA S 2426
        {
            get { return Impl.Negligible; }
            set
            {
                Util.WriteAccess(this);
                Impl.Negligible = value;
            }
        }

        /// <summary>
        /// Asks the host admin for a facade built from a null implementation object.
        /// </summary>
        public virtual RiskIndexLimits NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<RiskIndexLimits>((IDomainObjectImpl) null); }
        }
        #endregion

        #region Operators
        //operator == and != works only for same-sided types for both operands, such as
        //RiskIndexLimits == RiskIndexLimits
        // ReSharper disable once HeuristicUnreachableCode
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse (for CPH descendants)
        public static bool operator !=(RiskIndexLimits riskIndexLimits1, RiskIndexLimits riskIndexLimits2)
        {
            // Negating == keeps the two operators consistent, so changing the helper changes both.
            return !(riskIndexLimits1 == riskIndexLimits2);
        }

        //operator == and != works only for same-sided types for both operands, such as
        //RiskIndexLimits == RiskIndexLimits
        // ReSharper disable once HeuristicUnreachableCode
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse (for CPH descendants)
        public static bool operator ==(RiskIndexLimits riskIndexLimits1, RiskIndexLimits riskIndexLimits2)
        {
            // PRQA S 3357 2
            // ReSharper disable once BaseObjectEqualsIsObjectEquals
            return OdtDomainObjectBase.OperatorEqualEqualHelper(riskIndexLimits1, riskIndexLimits2);
        }
        #endregion

        #region Attributes
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) //PRQA S 2311
        {
            // Add throws on a duplicate key, so these four names must not already be in the
            // dictionary. The class's own getters go in before the base class adds its getters.
            dict.Add(((nameof(Negligible))), me => ((RiskIndexLimits) me).Negligible);
            dict.Add(((nameof(Low))), me => ((RiskIndexLimits) me).Low);
            dict.Add(((nameof(Moderate))), me => ((RiskIndexLimits) me).Moderate);
            dict.Add(((nameof(High))), me => ((RiskIndexLimits) me).High);

            // The guard keeps the DurableId getter from being added twice if an earlier entry
            // already registered it.
            if (!dict.ContainsKey(((nameof(DurableId)))))
                dict.Add(((nameof(DurableId))), me => ((RiskIndexLimits) me).DurableId);

            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) //PRQA S 2311,1505
        {
            // The indexer overwrites existing setters rather than throwing. The (double) cast
            // unboxes, so a boxed value of another type, such as an int 5, throws
            // InvalidCastException. DurableId gets no setter here.
            dict[((nameof(Negligible)))] = (me, value) => ((RiskIndexLimits) me).Negligible = (double) value;
            dict[((nameof(Low)))] = (me, value) => ((RiskIndexLimits) me).Low = (double) value;
            dict[((nameof(Moderate)))] = (me, value) => ((RiskIndexLimits) me).Moderate = (double) value;
            dict[((nameof(High)))] = (me, value) => ((RiskIndexLimits) me).High = (double) value;

            base.SetAttributeValue(dict);
        }
        #endregion Attributes

        public override bool Equals(object o)
        {
            // PRQA S 3388 EOF
            // ReSharper disable once AssignNullToNotNullAttribute 
            var area = o as RiskIndexLimits;

            // A non-null object of another type is unequal. A null argument leaves area null and
            // goes on to the helper as this == null.
            if ((o != null) && ReferenceEquals(area, null))
                return false;

            return this == area;
        }

        public override int GetHashCode()
        {
            // Hashing on DurableId means two instances that compare equal should share a DurableId
            // to keep hash-based collections consistent.
            return DurableId.GetHashCode();
        }

        #endregion IDO Memory Implementation 
    }
}
