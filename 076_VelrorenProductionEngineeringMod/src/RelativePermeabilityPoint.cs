/*
 * Exposes one relative permeability point as a facade that keeps no values of its own and reads
 * and writes its saturation and permeability values through an implementation object. Each setter
 * calls WriteAccess before storing, and the link to the owning Darcy completion model is converted
 * between facade and implementation through the host's admin. GetAttributeValue and
 * SetAttributeValue publish the four properties as name-keyed delegate maps for generic access.
 * Hashing uses DurableId, and equality is handed to OdtDomainObjectBase.OperatorEqualEqualHelper.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable, Description("")]
    [ExcludeFromCodeCoverage]
    public class RelativePermeabilityPoint : ModelItem, IRelativePermeabilityPoint
    {
        #region Constructors
        /// <summary>
        /// Passes a null accessor to the base constructor, while the other constructor supplies one
        /// explicitly.
        /// </summary>
        internal RelativePermeabilityPoint(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        internal RelativePermeabilityPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The cast through object throws InvalidCastException if Implementation does not implement
        /// IImplRelativePermeabilityPoint, and it is repeated on every property access.
        /// </summary>
        private IImplRelativePermeabilityPoint ImplRelativePermeabilityPoint
        {
            get
            {
                return (IImplRelativePermeabilityPoint)(object)Implementation;
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplRelativePermeabilityPoint);
            }
        }

        [Description("")]
        public DarcyCompletionModel DarcyCompletionModel
        {
            get
            {
                // Wraps the stored implementation reference as a DarcyCompletionModel facade
                // through the host on each read.
                return FacadeAccessor.Host.Admin.ToFacade<DarcyCompletionModel>((IDomainObjectImpl)ImplRelativePermeabilityPoint.DarcyCompletionModel);
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // ToImpl unwraps the facade before the cast, which throws InvalidCastException if
                // the result is not an IImplDarcyCompletionModel.
                ImplRelativePermeabilityPoint.DarcyCompletionModel = (IImplDarcyCompletionModel)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        /// <summary>
        /// Asks the host to wrap a null implementation, repeating the request on every read.
        /// </summary>
        public virtual RelativePermeabilityPoint NullObject {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<RelativePermeabilityPoint>((IDomainObjectImpl)null);
            }
        }

        /// <summary>
        /// The 0 to 1 range is attribute metadata only, and the setter stores the value without
        /// comparing it.
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), Description("Relative Permeability Oil")]
        public double RelativePermeabilityOil
        {
            get
            {
                return ImplRelativePermeabilityPoint.RelativePermeabilityOil;
            }
            set
            {
                // If WriteAccess throws, the store below is skipped and the old value remains.
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplRelativePermeabilityPoint.RelativePermeabilityOil = value;
            }
        }

        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), Description("Relative Permeability Water")]
        public double RelativePermeabilityWater
        {
            get
            {
                return ImplRelativePermeabilityPoint.RelativePermeabilityWater;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplRelativePermeabilityPoint.RelativePermeabilityWater = value;
            }
        }

        /// <summary>
        /// Declared with the same 0 to 1 range as the two permeability values.
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1), Description("Water Saturation")]
        public double WaterSaturation
        {
            get
            {
                return ImplRelativePermeabilityPoint.WaterSaturation;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplRelativePermeabilityPoint.WaterSaturation = value;
            }
        }

        #endregion
        #region Operators
        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers.
        /// </summary>
        public static bool operator !=(RelativePermeabilityPoint relativePermeabilityPoint1, RelativePermeabilityPoint relativePermeabilityPoint2)
        {
            return !(relativePermeabilityPoint1 == relativePermeabilityPoint2);
        }

        public static bool operator ==(RelativePermeabilityPoint relativePermeabilityPoint1, RelativePermeabilityPoint relativePermeabilityPoint2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(relativePermeabilityPoint1, relativePermeabilityPoint2);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Adds getters under run-time resolved keys, which must match the keys SetAttributeValue
        /// uses for the same properties; Add throws on an existing key, and the base adds its own
        /// entries afterwards.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.Resolve("", 1554), new OdtDictionaryBase.Getter(me => (me as RelativePermeabilityPoint).WaterSaturation));
            dict.Add(StringResolver.Resolve("", 24144), new OdtDictionaryBase.Getter(me => (me as RelativePermeabilityPoint).RelativePermeabilityOil));
            dict.Add(StringResolver.Resolve("", 1487), new OdtDictionaryBase.Getter(me => (me as RelativePermeabilityPoint).RelativePermeabilityWater));
            dict.Add(StringResolver.Resolve("", 24692), new OdtDictionaryBase.Getter(me => (me as RelativePermeabilityPoint).DarcyCompletionModel));
            // Uses the same resolved key as the compressor curve item and skips the Add when that
            // key is already present, which would otherwise throw.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), new OdtDictionaryBase.Getter(me => ((OdtDomainObjectBase)(me as RelativePermeabilityPoint)).DurableId));
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// The indexer replaces existing entries, and there is no DurableId setter, so that value
        /// cannot be written through this map.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Values are unboxed with (double), so a boxed int such as 1 throws
            // InvalidCastException while 1.0 works.
            dict[StringResolver.Resolve("", 1554)] = new OdtDictionaryBase.Setter((me, value) => { (me as RelativePermeabilityPoint).WaterSaturation = (double)value; });
            dict[StringResolver.Resolve("", 24144)] = new OdtDictionaryBase.Setter((me, value) => { (me as RelativePermeabilityPoint).RelativePermeabilityOil = (double)value; });
            dict[StringResolver.Resolve("", 1487)] = new OdtDictionaryBase.Setter((me, value) => { (me as RelativePermeabilityPoint).RelativePermeabilityWater = (double)value; });
            // A value of any other reference type makes this cast throw, while null passes through
            // to the property setter.
            dict[StringResolver.Resolve("", 24692)] = new OdtDictionaryBase.Setter((me, value) => { (me as RelativePermeabilityPoint).DarcyCompletionModel = (DarcyCompletionModel)value; });
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object of another type gives false, and anything else, null included, is
        /// decided by ==.
        /// </summary>
        public override bool Equals(object o)
        {
            RelativePermeabilityPoint other = o as RelativePermeabilityPoint;
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        /// <summary>
        /// Hashes only DurableId, so edits to saturation or permeability values leave the hash code
        /// unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)((OdtDomainObjectBase)this).DurableId).GetHashCode();
        }
        #endregion

        /// <summary>
        /// Holds only a name for creating a point, which stays null until it is assigned.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class RelativePermeabilityPointCreateArgs : ICreateArgs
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

            public RelativePermeabilityPointCreateArgs()
            {
            }
        }
    }
}
