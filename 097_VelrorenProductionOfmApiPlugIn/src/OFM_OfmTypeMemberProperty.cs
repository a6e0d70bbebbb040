/*
 * Describes one typed property of an OFM type and reads or writes its value on a live object by
 * reflection. OfmTypeBuilder<T>.AddProperty creates an OfmTypeProperty<TV> from a member name, and
 * the extension methods then adjust its settings in a fluent chain, each returning the same
 * instance except SetItemsSource on a rejected name. SetItemsSource checks a name against the
 * registered type, while GetValue, SetValueAsObject and GetValidValues look names up on whatever
 * object is passed in, so the stored ValidValuesPropertyName links the two phases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public abstract class OfmTypeProperty : OfmTypeMember
    {
        private bool _serializable;

        public abstract Type ValueType { get; }

        protected internal OfmTypeProperty(string name, string displayName, MayBeEnabledDelegate mayBeEnabledDelegate, Type analysisType)
            : base(name, displayName, analysisType, mayBeEnabledDelegate)
        {
            // A property starts out shown in the properties pane, hidden from the ribbon and
            // serializable; OfmTypeCommand starts with the two show flags the other way round.
            ShowInPropertiesPane = true; ShowInRibbon = false; Serializable = true;
        }

        public bool Serializable { get { return _serializable; } internal set { _serializable = value; }}


        /// <summary>
        /// Searches the runtime type of the instance, which may be a subclass of the registered
        /// type, for a public or non-public instance property with this exact, case-sensitive name;
        /// it returns null when none matches, and the callers use the result directly, so a missing
        /// name ends in an exception.
        /// </summary>
        private PropertyInfo PropertyInfoForInstance(IOfmTypeSource instance, string propertyName)
        {
            var properties = instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (from p in properties where p.Name == propertyName select p).FirstOrDefault();
        }

        public void SetValueAsObject(IOfmTypeSource instance, object value)
        {
            // Name is the member name taken from the builder's expression, so the write goes to
            // the property of that name on the instance's own type.
            PropertyInfoForInstance(instance, Name).SetValue(instance, value, null);
        }

        public object GetValueAsObject(IOfmTypeSource instance)
        {
            var pi = PropertyInfoForInstance(instance, Name);
            return pi.GetValue(instance, null);
        }

        public object GetValidValuesAsObject(IOfmTypeSource instance)
        {
            // Without an items source the result is null, which GetValidValues turns into an empty
            // list.
            if (string.IsNullOrEmpty(ValidValuesPropertyName) == false)
            {
                var pi = PropertyInfoForInstance(instance, ValidValuesPropertyName);
                return pi.GetValue(instance, null);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Filled in by SetItemsSource when a name passes its check.
        /// </summary>
        internal string ValidValuesPropertyName { get; set; }

    }

    public static class OfmTypePropertyExtensions
    {
        public static OfmTypeProperty<T> SetItemsSource<T>(this OfmTypeProperty<T> property, string valuesPropertyName)
        {
            PropertyInfo p;
            try
            {
                // Checks against AnalysisType, the type the builder was made for, not a runtime
                // instance; a property qualifies only if its type is assignable to IEnumerable, so
                // a string property passes too.
                var properties = property.AnalysisType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                p = (from f in properties
                     where f.Name == valuesPropertyName &&
                           typeof(System.Collections.IEnumerable).IsAssignableFrom(f.PropertyType)
                     select f
                    ).FirstOrDefault();
            }
            catch (Exception)
            {
                throw (new ArgumentException("'" + valuesPropertyName + "': is not a valid property name for this type."));
            }

            // A name that is unknown or not enumerable returns null instead of the property and
            // leaves ValidValuesPropertyName unchanged, so a setter chained after it receives null
            // and throws NullReferenceException.
            if (p == null) return null;
            property.ValidValuesPropertyName = valuesPropertyName;
            return property;
        }

        /// <summary>
        /// Like the other setters here, this changes one setting and returns the same instance so
        /// calls can be chained after AddProperty.
        /// </summary>
        public static OfmTypeProperty<T> SetSerializable<T>(this OfmTypeProperty<T> property, bool bSerializable = true)
        {
            property.Serializable = bSerializable;
            return property;
        }

        public static OfmTypeProperty<T> SetShowInPropertiesPane<T>(this OfmTypeProperty<T> property, bool bShow = true)
        {
            property.ShowInPropertiesPane = bShow;
            return property;
        }

        public static OfmTypeProperty<T> SetShowInRibbon<T>(this OfmTypeProperty<T> property, bool bShow = true)
        {
            property.ShowInRibbon = bShow;
            return property;
        }

        public static OfmTypeProperty<T> SetTab<T>(this OfmTypeProperty<T> property, string name)
        {
            property.TabName = name;
            return property;
        }
        
        public static OfmTypeProperty<T> SetTooltip<T>(this OfmTypeProperty<T> property, string tooltip)
        {
            property.Tooltip = tooltip;
            return property;
        }

        public static OfmTypeProperty<T> SetPanel<T>(this OfmTypeProperty<T> property, string name)
        {
            property.PanelName = name;
            return property;
        }

        public static OfmTypeProperty<T> SetImage<T>(this OfmTypeProperty<T> property, System.Drawing.Image image)
        {
            property.SmallImage = image;
            return property;
        }

        public static OfmTypeProperty<T> SetEnablement<T>(this OfmTypeProperty<T> property, MayBeEnabledDelegate mayBeEnabledDelegate)
        {
            property.MayBeEnabled = mayBeEnabledDelegate;
            return property;
        }
    }

    public sealed class OfmTypeProperty<T> : OfmTypeProperty
    {        
        internal OfmTypeProperty(string name, string displayName, MayBeEnabledDelegate mayBeEnabledDelegate, Type analysisType)
            : base(name, displayName, mayBeEnabledDelegate, analysisType)
        {
        }

        public T GetValue(IOfmTypeSource instance)
        {            
            // The stored object is cast straight to T; a null value with a value-type T throws
            // NullReferenceException on unboxing.
            return (T)GetValueAsObject(instance);
        }
        
        public IEnumerable<T> GetValidValues(IOfmTypeSource instance)
        {
            var o = GetValidValuesAsObject(instance);
            // A single non-enumerable value is wrapped in a one-item list; when there is no items
            // source, o is null and an empty list is returned.
            if (o == null) return new List<T>();
            // A collection of T is returned as it stands, after reading the items-source property
            // a second time; a collection of another element type falls through to the cast below.
            // Example: with T = string, a List<string> comes back directly, while a List<object>
            // fails the cast with InvalidCastException.
            if (o is IEnumerable<T>)
            {
                return (IEnumerable<T>)GetValidValuesAsObject(instance);
            }
            return new List<T>(){(T)o};
        }

        /// <summary>
        /// Exposes the type argument to code that only holds the non-generic base.
        /// </summary>
        public override Type ValueType { get { return typeof(T); } }
    }
}
