/*
 * A compressor piece of equipment, built on Pump, that forwards its own settings to an
 * implementation object and runs a write-access check before every assignment. Once base
 * initialization has run, it watches its own Changed event. A change to CatalogData or
 * IsReciprocating makes it call SwitchCompressorType, which replaces the catalog data inside a
 * locked transaction with the catalog kind that matches IsReciprocating. Getter and setter
 * dictionaries keyed by resource strings expose Route, HonourStonewallLimit and IsReciprocating
 * for generic attribute access. Equality goes through OperatorEqualEqualHelper, while hashing uses
 * DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade.
    /// </summary>
    [Serializable]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class Compressor : Pump, ICompressor
    {
        /// <summary>
        /// Compressor Initialize
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // The base runs first so that Changed and the inherited state exist before the handler
            // is attached.
            base.Initialize(isCreate, isClone);

            Changed += (sender, e) =>
            {
                // Only these two properties decide which catalog class fits, so changes to any
                // other property leave the catalog data alone.
                if (e.PropertyNames.Contains(ResourceStrings.CatalogData) || e.PropertyNames.Contains(ResourceStrings.IsReciprocating))
                {
                    SwitchCompressorType();
                }
            };
        }
        /// <summary>
        /// Only an active compressor is treated as an item in the validation context.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        internal override string GetValidationPath()
        {
            // For a compressor named "C1" the path is the compressor prefix, then the colon text,
            // then "C1"; a null or empty name gives the prefix alone.
            return CoreResourceStrings.Validation_Compressor + (string.IsNullOrEmpty(this.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + this.Name);
        }
        /// <summary>
        ///  Toggles the compressor type based on whether it is reciprocating or not.
        /// </summary>
        public void SwitchCompressorType()
        {
            // The lock and the replacement of the catalog data share one transaction, so they are
            // committed together.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(this);

                if (IsReciprocating)
                {
                    if (CatalogData is ReciprocatingCompressorCatalogData)
                    {
                        // Returning here skips Commit, and the transaction is disposed without
                        // being committed. The type check also stops a loop if assigning
                        // CatalogData below raises Changed again.
                        return;
                    }

                    // The old data is removed before new data is created, so the compressor never
                    // holds two catalog objects.
                    SwitchCatalogData(transaction);
                    CatalogData = FacadeAccessor.Create<ReciprocatingCompressorCatalogData>(DataSource);
                }
                else
                {
                    if (CatalogData is CompressorCatalogData)
                    {
                        return;
                    }

                    SwitchCatalogData(transaction);
                    CatalogData = FacadeAccessor.Create<CompressorCatalogData>(DataSource);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Null catalog data means there is nothing to delete. Otherwise the existing catalog
        /// object is locked in the caller's transaction before DeleteCompressorData removes the
        /// compressor's data.
        /// </summary>
        private void SwitchCatalogData(INuTransaction transaction)
        {
            if (CatalogData == null)
            {
                return;
            }

            transaction.Lock(CatalogData);
            CompressorAccessor.DeleteCompressorData(this);
        }
        /// <summary>
        /// Compressor CreateArgs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CompressorCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return new CompressorEquipmentWriter(this, baseWriter);
        }
        /// <summary>
        /// The second constructor passes a null accessor to this one.
        /// </summary>
        internal Compressor(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        internal Compressor(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
        {
        }

        //Properties...
        private IImplCompressor CompressorImpl
        {
            get
            {
                // The cast assumes that Implementation always holds an IImplCompressor; any other
                // type throws InvalidCastException.
                return ((IImplCompressor)(this.Implementation));
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplCompressor);
            }
        }

        [Description("Honor Stonewall Limit")]
        public bool HonourStonewallLimit
        {
            get
            {
                return CompressorImpl.HonourStonewallLimit;
            }
            set
            {
                // WriteAccess runs before the value is stored. The same order is used for every
                // setter in this class.
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CompressorImpl.HonourStonewallLimit = value;
            }
        }

        [Description("Is Reciprocating")]
        public bool IsReciprocating
        {
            get
            {
                return CompressorImpl.IsReciprocating;
            }
            set
            {
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CompressorImpl.IsReciprocating = value;
            }
        }

        public virtual Compressor NullObject
        {
            get
            {
                // The null object is whatever the host admin returns when asked for a Compressor
                // facade of null.
                return FacadeAccessor.Host.Admin.ToFacade<Compressor>(null);
            }
        }

        [Description("Pump Route")]
        public PumpRoute Route
        {
            get
            {
                return CompressorImpl.Route;
            }
            set
            {
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CompressorImpl.Route = value;
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws on a key that is already present, so each key may be registered only once
            // along the chain.
            dict.Add(ResourceStrings.Route, (Object me) => { return (me as Compressor).Route; });
            dict.Add(ResourceStrings.HonourStonewallLimit, (Object me) => { return (me as Compressor).HonourStonewallLimit; });
            dict.Add(ResourceStrings.IsReciprocating, (Object me) => { return (me as Compressor).IsReciprocating; });
            // DurableId is added only if it is missing, so an entry registered earlier is kept and
            // no duplicate-key exception occurs.
            if (!dict.ContainsKey(ResourceStrings.DurableId))
            {
                dict.Add(ResourceStrings.DurableId, (Object me) => { return ((OdtDomainObjectBase)(me as Compressor)).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites existing entries. The casts throw InvalidCastException when
            // the value is not a PumpRoute or a Boolean.
            dict[ResourceStrings.Route] = (Object me, Object value) => { (me as Compressor).Route = (PumpRoute)(value); };
            dict[ResourceStrings.HonourStonewallLimit] = (Object me, Object value) => { (me as Compressor).HonourStonewallLimit = (Boolean)(value); };
            dict[ResourceStrings.IsReciprocating] = (Object me, Object value) => { (me as Compressor).IsReciprocating = (Boolean)(value); };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            Compressor removeme = o as Compressor;
            // A non-null object that is not a Compressor is unequal. A null argument is passed on
            // to the == helper.
            if (o != null && null == removeme)
                return false;
            return this == removeme;
        }

        public override int GetHashCode()
        {
            // Hashing uses DurableId, so two equal facades are expected to share a durable id.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(Compressor compressor1, Compressor compressor2)
        {
            return !(compressor1 == compressor2);
        }

        public static bool operator ==(Compressor compressor1, Compressor compressor2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Compressor>(compressor1, compressor2);
        }
    }
}
