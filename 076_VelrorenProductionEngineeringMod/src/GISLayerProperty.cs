/*
 * Wraps an implementation object (reached through Implementation and cast to
 * IImplGISLayerProperty) behind a public facade for a GIS layer's display order, visibility,
 * owning model and its ArcGIS, shape-file and WMS layer settings. Plain values are read from and
 * written to the implementation directly, while reference-typed properties are converted between
 * facade and implementation objects through FacadeAccessor.Host.Admin. Every setter calls
 * Util.WriteAccess on this object before changing the implementation. GetAttributeValue and
 * SetAttributeValue register per-path delegates that route generic attribute access to these same
 * properties, and equality is delegated to OperatorEqualEqualHelper.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

[ExcludeFromCodeCoverage]
[Description("")]
    [Serializable]
    
    public class GISLayerProperty : NamedItem, IGISLayerProperty
    {
        /// <summary>
        /// Passes null as the accessor to the base, unlike the two-argument constructor, yet the
        /// reference-typed properties and NullObject all read FacadeAccessor.
        /// </summary>
        internal GISLayerProperty(IDomainObjectImpl domainObjectImpl) : 
                base(null, domainObjectImpl)
        {
        }

        internal GISLayerProperty(
                IFacadeAccessor accessor, 
                IDomainObjectImpl domainObjectImpl) : 
                base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Casts on every access; a direct cast throws InvalidCastException if Implementation is
        /// some other type, while a null Implementation yields null.
        /// </summary>
        private IImplGISLayerProperty theISI => ((IImplGISLayerProperty)this.Implementation);
    
        #region properties

        public static Type InterfaceType => typeof(IImplGISLayerProperty);
        
        [Description("Display Order")]
		public int DisplayOrder
        {
            get { return this.theISI.DisplayOrder; }
            // WriteAccess runs before the assignment, so if that call throws, the implementation
            // keeps its old value; the other setters follow the same order.
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.DisplayOrder = value; }
        }
        
        [Description("")]
		public GISArcGISLayerProperty GISArcGISLayerProperty
        {
            // The implementation holds implementation objects, so the stored reference is turned
            // into its facade on each read.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<GISArcGISLayerProperty>(this.theISI.GISArcGISLayerProperty); }
            // ToImpl unwraps the facade before storing it; the direct cast throws if the unwrapped
            // object is not an IImplGISArcGISLayerProperty.
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.GISArcGISLayerProperty = (IImplGISArcGISLayerProperty)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
        [Description("")]
		public GISShapeFileLayerProperty GISShapeFileLayerProperty
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<GISShapeFileLayerProperty>(this.theISI.GISShapeFileLayerProperty); }
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.GISShapeFileLayerProperty = (IImplGISShapeFileLayerProperty)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
        [Description("")]
		public GISWMSLayerProperty GISWMSLayerProperty
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<GISWMSLayerProperty>(this.theISI.GISWMSLayerProperty); }
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.GISWMSLayerProperty = (IImplGISWMSLayerProperty)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
        [Description("Visible")]
		public bool IsVisible
        {
            get { return this.theISI.IsVisible; }
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.IsVisible = value; }
        }
        
        [Description("")]
		public Model Model
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Model>(this.theISI.Model); }
            set { Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); this.theISI.Model = (IImplModel)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
		
        public virtual GISLayerProperty NullObject
        {
            get
            {
                // Asks the host for the facade that corresponds to a null implementation.
                return FacadeAccessor.Host.Admin.ToFacade<GISLayerProperty>(null);
            }
        }
        #endregion
        
        #region operators
        
        public static bool operator !=(GISLayerProperty gISLayerProperty1, GISLayerProperty gISLayerProperty2) 
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(gISLayerProperty1 == gISLayerProperty2);
        }

        public static bool operator ==(GISLayerProperty gISLayerProperty1, GISLayerProperty gISLayerProperty2)
        {
            // Comparison logic, including null on either side, lives entirely in the shared
            // helper.
            return OperatorEqualEqualHelper<GISLayerProperty>(gISLayerProperty1, gISLayerProperty2);
        }
        
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {   
            // Add throws ArgumentException on a key that is already present, so these six paths
            // must be absent from dict on entry; only DurableId is checked first. Each getter
            // casts with as, so a non-GISLayerProperty argument causes a NullReferenceException
            // when the delegate runs.
            dict.Add(AttributePaths.IsVisible, delegate(object me) { return (me as GISLayerProperty).IsVisible; });
            dict.Add(AttributePaths.DisplayOrder, delegate(object me) { return (me as GISLayerProperty).DisplayOrder; });
            dict.Add(AttributePaths.Model, delegate(object me) { return (me as GISLayerProperty).Model; });
            dict.Add(AttributePaths.GISShapeFileLayerProperty, delegate(object me) { return (me as GISLayerProperty).GISShapeFileLayerProperty; });
            dict.Add(AttributePaths.GISWMSLayerProperty, delegate(object me) { return (me as GISLayerProperty).GISWMSLayerProperty; });
            dict.Add(AttributePaths.GISArcGISLayerProperty, delegate(object me) { return (me as GISLayerProperty).GISArcGISLayerProperty; });
            if (!dict.ContainsKey(AttributePaths.DurableId))
            {
                dict.Add(AttributePaths.DurableId, delegate(object me) { return (me as GISLayerProperty).DurableId; });
            }
            
            // The base runs after this class has registered its own paths, so its entries are
            // added on top of these.
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache() { base.OnUncache(); }
        
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The indexer overwrites existing entries instead of throwing. Unboxing with (bool) or
            // (int) throws NullReferenceException for a null value and InvalidCastException for a
            // boxed value of another type.
            dict[AttributePaths.IsVisible] = delegate(object me, object value) { (me as GISLayerProperty).IsVisible = (bool)value; };
            dict[AttributePaths.DisplayOrder] = delegate(object me, object value) { (me as GISLayerProperty).DisplayOrder = (int)value; };
            dict[AttributePaths.Model] = delegate(object me, object value) { (me as GISLayerProperty).Model = (Model)value; };
            dict[AttributePaths.GISShapeFileLayerProperty] = delegate(object me, object value) { (me as GISLayerProperty).GISShapeFileLayerProperty = (GISShapeFileLayerProperty)value; };
            dict[AttributePaths.GISWMSLayerProperty] = delegate(object me, object value) { (me as GISLayerProperty).GISWMSLayerProperty = (GISWMSLayerProperty)value; };
            dict[AttributePaths.GISArcGISLayerProperty] = delegate(object me, object value) { (me as GISLayerProperty).GISArcGISLayerProperty = (GISArcGISLayerProperty)value; };
            
            // Called last, so any path the base also assigns ends up with the base delegate.
            base.SetAttributeValue(dict);
        }
        
        #endregion
        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="o">The object to compare with the current object. </param>
        public override bool Equals(object o)
        {
            var other = o as GISLayerProperty;
            // A non-null object of another type is unequal; a null o leaves other null and falls
            // through to the == helper.
            if (o != null && other == null)
            {
                return false;
            }

            return this == other;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Depends only on DurableId, so objects that == considers equal must share a DurableId
            // for hashed collections to find them.
            return this.DurableId.GetHashCode();
        }
        
        #endregion

		/// <summary>
		/// Carries the name used as create arguments for this type.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class GISLayerPropertyCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Stays null until name is set.
            /// </summary>
            string m_Name;

			public string name 
			{ 
                get { return this.m_Name; }
				set { this.m_Name = value; }
			}
		}
    }
}
