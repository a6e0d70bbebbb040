using System;
using System.Linq;
using System.Reflection.Emit;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    /// <summary>
    /// Provides the API for creating properties, methods and events on generated types.
    /// </summary>
    /// <remarks>We use MSIL to speed up null type lookup. We hard code in the hooks for
    /// property getter/setter and method calls. The rest of the method is auto generated from
    /// the underlying IL emiter.</remarks>
    internal class MemberGenerator : MemberGeneratorBase
    {
        private MemberGenerator() { }

        /// <summary>
        /// Multi-dimensional arrays are replaced by their underlying system type. One-dimensional
        /// arrays and other types pass through unchanged.
        /// </summary>
        private static Type FilterType(Type input)
        {
            Type target = input;
            if (input.IsArray)
                if (input.GetArrayRank() > 1)
                    target = input.UnderlyingSystemType;
            return target;
        }

        private static MethodBuilder GeneratePropertyGet(TypeBuilder builder, PropertyInfo pi, NullObjectCallback callback)
        {
            Type propertyType = FilterType(pi.PropertyType);
            // Indexer parameters become parameters of the generated getter.
            ParameterInfo[] parameters = pi.GetIndexParameters();
            Type[] parameterTypes = new Type[parameters.Length];

            for (int i = 0; i < parameterTypes.Length; ++i)
                parameterTypes[i] = parameters[i].ParameterType;
            MethodBuilder mb;
            ILGenerator generator;

            mb = builder.DefineMethod("get_" + pi.Name,
                MethodAttributes.FamANDAssem | MethodAttributes.Family |
                MethodAttributes.Virtual, propertyType, parameterTypes);
            generator = mb.GetILGenerator();
            // The callback receives this, the accessor name ("get_" plus the property name) and
            // the return type, and returns an object that GenerateReturn converts.
            GenerateCallback(generator, "get_" + pi.Name, propertyType, callback.Method);
            GenerateReturn(generator, propertyType);
            return mb;
        }

        private static MethodBuilder GeneratePropertySet(TypeBuilder type, PropertyInfo pi, NullObjectCallback callback)
        {
            ParameterInfo[] parameters = pi.GetIndexParameters();

            // The setter takes the indexer parameters followed by the value, matching the CLR set
            // accessor signature.
            Type[] parameterTypes = new Type[parameters.Length + 1];

            for (int i = 0; i < parameters.Length; ++i)
                parameterTypes[i] = parameters[i].ParameterType;
            parameterTypes[parameters.Length] = pi.PropertyType;

            MethodBuilder mb;

            mb = type.DefineMethod("set_" + pi.Name,
                MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual,
                typeof(void), parameterTypes);

            ILGenerator generator = mb.GetILGenerator();

            // The callback's return value is popped by GenerateReturn because the setter returns
            // void.
            GenerateCallback(generator, "set_" + pi.Name, pi.PropertyType, callback.Method);
            GenerateReturn(generator, typeof(void));
            return mb;
        }

        /// <summary>
        /// The Nop has no effect. The body simply returns.
        /// </summary>
        private static void GenerateEmptyMethod(ILGenerator generator)
        {
            generator.Emit(OpCodes.Nop);
            generator.Emit(OpCodes.Ret);
        }

        private static void GenerateCallback(ILGenerator generator, string memberName, Type returnType, MethodInfo callback)
        {
            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Ldstr, memberName);
            generator.Emit(OpCodes.Ldtoken, returnType);
            generator.Emit(OpCodes.Call, typeof(Type).GetMethod("GetTypeFromHandle"));
            generator.Emit(OpCodes.Call, callback);
        }

        /// <summary>
        /// Generate a property with the given getter and setter.
        /// </summary>
        /// <param name="type">the class builder to use</param>
        /// <param name="pi">the property info</param>
        /// <param name="getCallback">the getter callback for this member</param>
        /// <param name="setCallback">the setter callback for this member</param>
        /// <returns>the property builder</returns>
        public static PropertyBuilder GenerateProperty(TypeBuilder type, PropertyInfo pi, NullObjectCallback getCallback, NullObjectCallback setCallback)
        {
            PropertyBuilder pb = type.DefineProperty(pi.Name, PropertyAttributes.None,
                                        pi.PropertyType, new Type[] { });
            // Accessors are emitted only for what the interface property exposes.
            if (pi.CanRead)
                pb.SetGetMethod(GeneratePropertyGet(type, pi, getCallback));
            if (pi.CanWrite)
                pb.SetSetMethod(GeneratePropertySet(type, pi, setCallback));
            return pb;
        }

        /// <summary>
        /// Generates a method for the given method info that forwards to the given callback.
        /// </summary>
        /// <param name="typeBuilder">the type builder</param>
        /// <param name="mi">the method info</param>
        /// <param name="callback">the callback for this member</param>
        /// <returns>the method builder</returns>
        public static MethodBuilder GenerateMethod(TypeBuilder typeBuilder, MethodInfo mi, NullObjectCallback callback)
        {
            ParameterInfo[] parameters = mi.GetParameters();
            Type[] parameterTypes = new Type[parameters.Length];

            for (int i = 0; i < parameterTypes.Length; ++i)
                parameterTypes[i] = parameters[i].ParameterType;

            MethodBuilder mb;
            ILGenerator generator;

            // FamANDAssem combined with Family yields the Public access value. Virtual lets the
            // method implement the interface member.
            mb = typeBuilder.DefineMethod(mi.Name, MethodAttributes.FamANDAssem |
                MethodAttributes.Family | MethodAttributes.Virtual,
                mi.ReturnType, parameterTypes);

            generator = mb.GetILGenerator();

            GenerateCallback(generator, mi.Name, mi.ReturnType, callback.Method);
            GenerateReturn(generator, mi.ReturnType);
            return mb;
        }

        private static MethodBuilder GenerateEventAdd(TypeBuilder typeBuilder, EventInfo ei)
        {
            MethodBuilder ar = typeBuilder.DefineMethod("add_" + ei.Name,
                    MethodAttributes.FamANDAssem | MethodAttributes.Family |
                    MethodAttributes.Virtual, typeof(void),
                    new Type[] { ei.EventHandlerType });
            ILGenerator generator = ar.GetILGenerator();
            GenerateEmptyMethod(generator);
            return ar;
        }

        private static MethodBuilder GenerateEventRemove(TypeBuilder typeBuilder, EventInfo ei)
        {
            MethodBuilder removeMethod = typeBuilder.DefineMethod("remove_" + ei.Name,
                        MethodAttributes.FamANDAssem | MethodAttributes.Family |
                        MethodAttributes.Virtual, typeof(void),
                        new Type[] { ei.EventHandlerType });
            ILGenerator generator = removeMethod.GetILGenerator();
            GenerateEmptyMethod(generator);
            return removeMethod;
        }

        /// <summary>
        /// Generates an event for the supplied event info at the given type. Note that
        /// this event will do nothing when the add/remove triggers are run.
        /// </summary>
        /// <param name="typeBuilder">the type being built up</param>
        /// <param name="eventInfo">the event info for the event</param>
        /// <returns>the event builder</returns>
        public static EventBuilder GenerateEvent(TypeBuilder typeBuilder, EventInfo eventInfo)
        {
            EventBuilder evt = typeBuilder.DefineEvent(eventInfo.Name,
                EventAttributes.None, eventInfo.EventHandlerType);
            // Both accessors ignore the handler, so subscribing has no effect and the event never
            // fires.
            evt.SetAddOnMethod(GenerateEventAdd(typeBuilder, eventInfo));
            evt.SetRemoveOnMethod(GenerateEventRemove(typeBuilder, eventInfo));
            return evt;
        }
    }
}
