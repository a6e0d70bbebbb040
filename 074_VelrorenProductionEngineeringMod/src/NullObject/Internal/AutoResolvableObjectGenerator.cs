/*
 * Builds a new type at runtime with Reflection.Emit, from an interface type and a base type, where
 * AutoResolvableMemberGenerator emits the members. GenerateType gets a TypeBuilder and the
 * property, method and event lists from the base class helpers, has every listed member emitted,
 * and then creates the finished type. Any exception from creating the type is rethrown as
 * NullFactoryException.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    using global::System.Collections;
    using global::System.Reflection;
    using global::System.Reflection.Emit;
    using global::System;
    using global::System.Globalization;


    /// <summary>
    /// Auto-resolvable object generator. 
    /// </summary>
    class AutoResolvableObjectGenerator : ObjectGeneratorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoResolvableObjectGenerator"/> class.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="classPrefix">The class prefix.</param>
        public AutoResolvableObjectGenerator(string assemblyName, string classPrefix)
          : base(assemblyName, classPrefix)
        {
        }


        /// <summary>
        /// Generates Type with Null Object implementation.
        /// </summary>
        public override Type GenerateType(Type interfaceType, Type baseType)
        {
            TypeBuilder type = GenerateTypeBuilder(interfaceType, baseType);
            ICollection properties = GetPropertyList(interfaceType, baseType);
            ICollection methods = GetMethodList(interfaceType, baseType);
            ICollection events = GetEventList(interfaceType, baseType);

            // Members must be emitted before CreateType, because a TypeBuilder cannot take new
            // members once the type has been created.
            GenerateAutoResolvableMembers(type, properties, methods, events, baseType);

            try
            {
                // Creating the type fails if an interface member is left without an
                // implementation, for example because it was missing from the lists.
                return type.CreateType();
            }
            catch (Exception exception)
            {
                // The message is formatted with the invariant culture, and the original failure is
                // kept as the inner exception.
                throw new NullFactoryException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.FailedToGenerateImplementation, interfaceType, baseType), exception);
            }
        }


        /// <summary>
        /// The collections are non-generic, so each foreach casts its elements and throws
        /// InvalidCastException on an element of another type.
        /// </summary>
        static void GenerateAutoResolvableMembers(TypeBuilder type, ICollection properties, ICollection methods, ICollection events, Type baseType)
        {
            foreach (PropertyInfo property in properties)
            {
                AutoResolvableMemberGenerator.GenerateProperty(type, property, baseType);
            }
            foreach (MethodInfo method in methods)
            {
                AutoResolvableMemberGenerator.GenerateMethod(type, method, baseType);
            }
            foreach (EventInfo evt in events)
            {
                AutoResolvableMemberGenerator.GenerateEvent(type, evt, baseType);
            }
        }
    }
}
