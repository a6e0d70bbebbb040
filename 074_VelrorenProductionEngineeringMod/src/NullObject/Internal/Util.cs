namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    using global::System;
    using global::System.Collections;
    using global::System.Reflection;
    using global::System.ComponentModel;
    /// <summary>
    /// Core Internal Utility for the Null Object Framework.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// Adds the default value to hashtable indicated by the Default Value attribute.
        /// </summary>
        /// <param name="overrides">Hash table of defaults</param>
        /// <param name="name">name of the property/method</param>
        /// <param name="val">default value</param>
        private static void Add(global::System.Collections.Hashtable overrides, string name, global::System.Object val)
        {
            // The same name may come from several interfaces. A repeat is accepted only if its
            // default value equals the first one, and null matches only null.
            if (overrides.ContainsKey(name))
            {
                // if this is not the first value then make sure the value is same
                // as getting a null object is like a property in second level cache
                // you need to know what the default value is when you create the
                // object
                if (val != null)
                {
                    if (!val.Equals(overrides[name])) throw new NullFactoryException(ResourceStrings.CannotHaveDifferentDefaults);
                }
                else // val == null
                {
                    if (overrides[name] != null) throw new NullFactoryException(ResourceStrings.CannotHaveDifferentDefaults);
                }
            }
            else
            {
                // if it instance does not contain this then add a default value
                overrides.Add(name, val);
            }
        }

        /// <summary>
        /// Returns the hashtable of the properties declared in the interfaceType
        /// that contain a DefaultValueAttribute on their member attribute. 
        /// </summary>
        /// <param name="interfaceType">This could be an interface, class or object type.</param>
        /// <returns>Hashtable of the properties declared in the interfaceType
        /// that contain a DefaultValueAttribute on their member attribute. </returns>
        internal static IDictionary GetNullValueDefaults(Type interfaceType)
        {
            ArrayList types = new ArrayList();
            types.Add(interfaceType);
            // GetInterfaces returns every inherited interface, so defaults declared on base
            // interfaces are collected too.
            types.AddRange(interfaceType.GetInterfaces());

            global::System.Collections.Hashtable overrides = new global::System.Collections.Hashtable();

            foreach (Type t in types)
            {
            	var properties = t.GetProperties();
                foreach(var propertyInfo in properties )
                {
                    DefaultValueAttribute attr = (DefaultValueAttribute)
                        Attribute.GetCustomAttribute(propertyInfo, typeof(DefaultValueAttribute));
                    if (attr != null)
                    {
                        // Properties and methods share one name key, so a property and a method
                        // with the same name must declare equal defaults.
                        Add(overrides, propertyInfo.Name, attr.Value);
                    }
                }

                var methods = t.GetMethods();
                foreach(var method in methods)
                {
                    DefaultValueAttribute attr = (DefaultValueAttribute)
                        Attribute.GetCustomAttribute(method, typeof(DefaultValueAttribute));
                    if (attr != null)
                    {
                        Add(overrides, method.Name, attr.Value);
                    }
                }
            } 

            // Returns an empty table, never null, when no member carries a DefaultValueAttribute.
            return overrides;
        }
    }
}
