using System;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject
{
    /// <summary>
    /// An extensible generator class that can produce various null objects. The class is
    /// additionally capable of inserting user defined types and behaviors into the generated
    /// objects through the use of member generators.
    /// </summary>
    /// <typeparam name="T">the base type to be used in the inheritance hierarchy</typeparam>
    internal class NullFactory<T> where T : class, INullObject
    {
        /// <summary>
        /// Each factory owns its own generator and dynamic module.
        /// </summary>
        private ObjectGenerator m_Generator = null;
        /// <summary>
        /// Caches only instances built with the default overrides. Instances built with explicit
        /// overrides are never cached.
        /// </summary>
        private readonly IDictionary<Type, INullObject> m_NullObjectCache = new Dictionary<Type, INullObject>();

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public NullFactory()
        {
            init("Null_");
        }
        #endregion

        #region Helper Methods
        private void init(string classPrefix)
        {
            // A fresh GUID gives each factory a distinct module name, so two factories never clash
            // over type names.
            string moduleName = "Generated.Null_" + Guid.NewGuid().ToString();
            m_Generator = new ObjectGenerator(moduleName, classPrefix);
        }
        #endregion

        #region NullFactory<T> Members

        /// <summary>
        /// Generates the helper type for the given interface type
        /// </summary>
        /// <param name="interfaceType">the type to generate</param>
        /// <returns>the generated type</returns>
        public Type GenerateNullType(Type interfaceType)
        {
            return GenerateType(interfaceType);
        }

        private Type GenerateType(Type interfaceType)
        {
            return m_Generator.GenerateType(interfaceType, typeof(T));
        }

        /// <summary>
        /// Creates the null object for the given interface type
        /// </summary>
        /// <param name="interfaceType">the type to generate</param>
        /// <returns>the generated null object</returns>
        public INullObject CreateNullInstance(Type interfaceType)
        {
            // The first call for a type builds and stores the instance. Later calls return that
            // same shared object, so changing it affects every caller.
            if (m_NullObjectCache.ContainsKey(interfaceType))
                return m_NullObjectCache[interfaceType];
            m_NullObjectCache[interfaceType] = CreateNullInstance(interfaceType, Util.GetNullValueDefaults(interfaceType));
            return m_NullObjectCache[interfaceType];
        }

        /// <summary>
        /// Creates the null object for the given interface type using the given
        /// overrides
        /// </summary>
        /// <param name="interfaceType">the type to generate</param>
        /// <param name="overrides">a IDictionary <string, object></param>
        /// <returns>the generated null object</returns>
        public INullObject CreateNullInstance(Type interfaceType, global::System.Collections.IDictionary overrides)
        {
            try
            {
                Type t = GenerateNullType(interfaceType);
                INullObject result = (INullObject)Activator.CreateInstance(t);
                // A null overrides dictionary leaves the generated defaults in place.
                if (overrides != null)
                    result.SetOverrides(overrides);
                return result;
            }
            catch (Exception e)
            {
                // Any failure in generation, construction or applying overrides is wrapped with
                // the interface name, and the original exception is kept as the inner exception.
                throw new NullFactoryException(e, 
                    String.Format(CultureInfo.InvariantCulture,
                    ResourceStrings.CouldNotCreateNullInstance, interfaceType.FullName));
            }
        }
        #endregion
    }
}
