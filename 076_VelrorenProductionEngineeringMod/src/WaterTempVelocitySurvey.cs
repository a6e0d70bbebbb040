/*
 * Exposes a water temperature and velocity survey as a facade over an IImplWaterTempVelocitySurvey
 * object. Each property reads or writes through the cast Implementation, and
 * FacadeAccessor.Host.Admin converts related objects between facade and implementation forms.
 * Name-keyed getter and setter tables let generic code read IsGlobal, Flowline, SurveyData and
 * DurableId by property name, and write IsGlobal and Flowline. Equality goes through
 * OperatorEqualEqualHelper and hashing through DurableId. The class also holds a survey-point
 * collection field, which OnUncache clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

/// <summary>
/// Implementation for the ModelItem/WaterTempVelocitySurvey
/// </summary>
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public partial class WaterTempVelocitySurvey : ModelItem, Velroren.Production.Engineering.Model.StandardDomain.IWaterTempVelocitySurvey
    {
        /// <summary>
        /// Collection reference held by this facade; OnUncache resets it to null.
        /// </summary>
        private IDomainObjectCollection<WaterTempVelocitySurveyPoint> m_SurveyData;

        #region -- Construction ---------------
        #region UML.Operations

        #endregion

        // Facade accessor constructor
        internal WaterTempVelocitySurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        // Implementation constructor
        internal WaterTempVelocitySurvey(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// ModelItem class interface implementation.
        /// </summary>
        private IImplWaterTempVelocitySurvey WaterTempVelocitySurveyImpl
        {
            get
            {
                // Explicit cast, so an Implementation that does not implement
                // IImplWaterTempVelocitySurvey throws InvalidCastException on every property
                // access.
                return (IImplWaterTempVelocitySurvey)Implementation;
            }
        }
        #endregion
        #region -- Internal -------------------

        /// <summary>
        /// Facade generic entry point to provide the API client class type.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                // Returns the implementation interface type, not the facade class type.
                return typeof(IImplWaterTempVelocitySurvey);
            }
        }
        /// <summary>
        /// The getter wraps the implementation's flowline with ToFacade. The setter calls
        /// Util.WriteAccess, unwraps the value with ToImpl and casts it to IImplFlowline, which
        /// throws InvalidCastException if ToImpl returns some other type.
        /// </summary>
        [Description("")]
        public Flowline Flowline { get { return FacadeAccessor.Host.Admin.ToFacade<Flowline>(WaterTempVelocitySurveyImpl.Flowline); } set { Util.WriteAccess(this); WaterTempVelocitySurveyImpl.Flowline = (IImplFlowline) (FacadeAccessor.Host.Admin.ToImpl(value)); }  }
        /// <summary>
        /// Is it Global Settings
        /// </summary>
        [Description("Is it Global Settings")]
        public bool IsGlobal { get { return WaterTempVelocitySurveyImpl.IsGlobal; } set { Util.WriteAccess(this); WaterTempVelocitySurveyImpl.IsGlobal = value; }  }
        /// <summary>
        /// NullObject is used to create non null but empty object for view-model purpose
        /// </summary>
        public virtual WaterTempVelocitySurvey NullObject
        {
            get
            {
                // Asks the host for a facade built from a null implementation rather than
                // returning a C# null.
                return FacadeAccessor.Host.Admin.ToFacade<WaterTempVelocitySurvey>(null);
            }
        }

        /// <summary>
        /// Carries only a name for creation requests through ICreateArgs.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class WaterTempVelocitySurveyCreateArgs : ICreateArgs
        {
            #region ICreateArgs Members            
            string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }            
            #endregion
        }
        #endregion

        public static bool operator !=(WaterTempVelocitySurvey waterTempVelocitySurvey1, WaterTempVelocitySurvey waterTempVelocitySurvey2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(waterTempVelocitySurvey1 == waterTempVelocitySurvey2);
        }

        public static bool operator ==(WaterTempVelocitySurvey waterTempVelocitySurvey1, WaterTempVelocitySurvey waterTempVelocitySurvey2)
        {
            return OperatorEqualEqualHelper<WaterTempVelocitySurvey>(waterTempVelocitySurvey1, waterTempVelocitySurvey2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException if a key is already present, so these three keys must
            // not be in the table before this call.
            dict.Add(WaterTempVelocitySurvey.IsGlobalPropertyName, me => (me as WaterTempVelocitySurvey).IsGlobal);
            dict.Add(WaterTempVelocitySurvey.FlowlinePropertyName, me => (me as WaterTempVelocitySurvey).Flowline);
            dict.Add(WaterTempVelocitySurvey.SurveyDataPropertyName, me => (me as WaterTempVelocitySurvey).SurveyData);

            // DurableId is guarded, so an entry already in the table is kept and Add does not
            // throw for it.
            if (!dict.ContainsKey(ModelItem.DurableIdPropertyName))
            {
                dict.Add(ModelItem.DurableIdPropertyName, me => (me as WaterTempVelocitySurvey).DurableId);
            }

            // The base class adds its entries after this class's entries are in place.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // Runs after the base class's uncaching, dropping the collection reference held here.
            m_SurveyData = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment overwrites any existing entry. The (bool) unboxing throws
            // InvalidCastException for a value that is not a boxed bool and NullReferenceException
            // for null. SurveyData gets no setter entry, so the table cannot write it by name.
            dict[WaterTempVelocitySurvey.IsGlobalPropertyName] = (me, value) => (me as WaterTempVelocitySurvey).IsGlobal = (bool)value; 
            dict[WaterTempVelocitySurvey.FlowlinePropertyName] = (me, value) => (me as WaterTempVelocitySurvey).Flowline = (Flowline)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var tmp = o as WaterTempVelocitySurvey;
            // A non-null argument of another type is unequal. A null argument falls through and is
            // compared with == as this == null.
            if (o != null && tmp == null)
            {
                return false;
            }
            return this == tmp;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so facades sharing a DurableId hash alike.
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Returns the implementation-side point collection directly, without facade conversion.
        /// </summary>
        private IDomainObjectCollection<IImplWaterTempVelocitySurveyPoint> GetSurveyDataImpl() { return WaterTempVelocitySurveyImpl.SurveyData; }
    }
}
