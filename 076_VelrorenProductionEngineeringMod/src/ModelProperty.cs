/*
 * ModelProperty is a facade over an implementation object: each attribute getter reads from the
 * IImplModelProperty behind Implementation, and each setter calls Util.WriteAccess before writing
 * through. Model values cross between facade and implementation form through
 * FacadeAccessor.Host.Admin, using ToFacade on reads and ToImpl on writes. The getter and setter
 * dictionaries map attribute names to lambdas, so base-class code can read and write these
 * attributes by string. Equality goes through OdtDomainObjectBase.OperatorEqualEqualHelper, and
 * the hash code comes from DurableId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.ComponentModel.Description("")]
    [ExcludeFromCodeCoverage]
    public abstract class ModelProperty : ModelItem, IModelProperty
    {
        #region construction, initialization, uncaching

        internal ModelProperty(IFacadeAccessor accessor,
                       IDomainObjectImpl domainObjectImpl)
               : base(accessor, domainObjectImpl)
        {
        }

        internal ModelProperty(IDomainObjectImpl domainObjectImpl)
               : base(null, domainObjectImpl)
        {
        }

        #endregion
        #region data elements
        #region implementation member access


        /// <summary>
        /// The cast throws InvalidCastException if Implementation is not an IImplModelProperty, so
        /// every attribute access below fails the same way.
        /// </summary>
        private IImplModelProperty _SelfImpl => (IImplModelProperty)Implementation;

        private ModelProperty _admin => FacadeAccessor.Host.Admin.ToFacade<ModelProperty>(null);



        /// <summary>
        /// The implementation interface of this domain object.
        /// </summary>
        public static Type InterfaceType => typeof(IImplModelProperty);




        #endregion


        /************************
         * 
         *  WRITE-READ ATTRIBUTES
         *  
         ***********************/
        #region attributes

        /// <summary>
        /// Model
        /// </summary>
        [System.ComponentModel.Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.Model Model
        {
            get
            {
                // The implementation's Model is wrapped back into its facade type, so callers
                // never see the implementation object.
                return FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.Model>(_SelfImpl.Model);
            }
            set
            {
                // WriteAccess runs before the implementation is touched, so its call comes first
                // on every setter.
                Util.WriteAccess(this);
                // The facade value is converted to its implementation and cast to IImplModel; the
                // cast throws if the result is some other type.
                _SelfImpl.Model = (IImplModel)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        [System.ComponentModel.Description("Name")]
        public string Name
        {
            get
            {
                return _SelfImpl.Name;
            }
            set
            {
                Util.WriteAccess(this);
                _SelfImpl.Name = value;
            }
        }

        /// <summary>
        /// PropertyType
        /// </summary>
        [System.ComponentModel.Description("PropertyType")]
        public Velroren.Production.Engineering.Model.StandardDomain.ModelPropertyType PropertyType
        {
            get
            {
                return _SelfImpl.PropertyType;
            }
            set
            {
                Util.WriteAccess(this);
                _SelfImpl.PropertyType = value;
            }
        }

        #endregion
        #endregion
        #region behavior

        #region Uncaching Management
        #region Attributes

        protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException on a duplicate key, so these names must not already be
            // in the dictionary when this runs.
            dict.Add("Name", (me) => (me as ModelProperty).Name);
            dict.Add("PropertyType", (me) => (me as ModelProperty).PropertyType);
            dict.Add("Model", (me) => (me as ModelProperty).Model);
            // The base call comes after this class's entries.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {

            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any existing entry for the name instead of throwing.
            dict["Name"] = (me, value) => (me as ModelProperty).Name = (String)value;
            // The value is unboxed, so a null value throws NullReferenceException and a boxed
            // value of the wrong type throws InvalidCastException; the string cast above accepts
            // null.
            dict["PropertyType"] = (me, value) => (me as ModelProperty).PropertyType = (ModelPropertyType)value;
            dict["Model"] = (me, value) => (me as ModelProperty).Model = (Model)value;
            base.SetAttributeValue(dict);
        }

        #endregion Attributes

        #endregion Uncaching Management
        #region Equality

        public override bool Equals(object o)
        {
            ModelProperty other = o as ModelProperty;
            // A non-null object that is not a ModelProperty is unequal; a null o still reaches ==,
            // which compares this against null.
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // DurableId is boxed to object before hashing.
            return ((object)DurableId).GetHashCode();
        }

        public static bool operator !=(ModelProperty modelProperty1, ModelProperty modelProperty2)
        {
            // Defined as the negation of == so the two operators always disagree.
            return !(modelProperty1 == modelProperty2);
        }

        public static bool operator ==(ModelProperty modelProperty1, ModelProperty modelProperty2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ModelProperty>(modelProperty1, modelProperty2);
        }

        #endregion Equality

        #endregion


    }
}
