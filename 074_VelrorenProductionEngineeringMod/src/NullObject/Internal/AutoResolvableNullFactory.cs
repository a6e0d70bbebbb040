/*
 * Builds generated null-object types for an interface and instantiates them, with T as the base
 * class of each generated type. The constructor gives every factory its own generator in a
 * uniquely named module. CreateNullInstance asks that generator for a type on each call, then
 * creates an instance of it, and wraps any failure in NullFactoryException.
 */
using System;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    internal class AutoResolvableNullFactory<T> where T : class, IAutoResolvableNullObject
    {
        private AutoResolvableObjectGenerator m_Generator;

        internal AutoResolvableNullFactory()
        {
            init("Null_");
        }

        private void init(string classPrefix)
        {
            // A new GUID in the module name keeps each factory's generated module distinct from
            // every other factory's.
            string moduleName = "Generated.Null_" + Guid.NewGuid().ToString();
            m_Generator = new AutoResolvableObjectGenerator(moduleName, classPrefix);
        }

        internal IAutoResolvableNullObject CreateNullInstance(Type interfaceType)
        {
            Type t = m_Generator.GenerateType(interfaceType, typeof(T));
            try
            {
                // Activator needs the generated type to have a parameterless constructor.
                return (IAutoResolvableNullObject)Activator.CreateInstance(t);
            }
            catch (Exception e)
            {
                // The failure is rethrown with the interface's full name in the message and the
                // original exception attached.
                throw new NullFactoryException(e, string.Format(CultureInfo.InvariantCulture,
                        ResourceStrings.CouldNotCreateNullInstance,interfaceType.FullName));
            }
        }
    }
}
