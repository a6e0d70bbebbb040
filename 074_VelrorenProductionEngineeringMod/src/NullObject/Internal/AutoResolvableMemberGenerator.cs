using System;
using System.Reflection.Emit;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;


namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    /// <summary>
    /// A NullType member generator that automatically resolves it's parent reference
    /// and re-executes all calls on the parent object. This is used so that we can let
    /// data objects build a null child type ensuring non-null child object semantics while
    /// still allowing the parent to replace the down-cast child with a non-null subtype
    /// of the same class/interface.
    /// </summary>
    internal class AutoResolvableMemberGenerator : MemberGeneratorBase
    {
        private AutoResolvableMemberGenerator() {}

        /// <summary>
        /// Generates a method that resolves the parent object and re-executes
        /// the call on it.
        /// </summary>
        /// <param name="typeBuilder">the type builder</param>
        /// <param name="mi">the method info</param>
        /// <param name="baseType">the nulltype base class</param>
        /// <returns>the method builder</returns>
        public static MethodBuilder GenerateMethod(TypeBuilder typeBuilder,
                                                    MethodInfo mi, Type baseType)
        {
            ParameterInfo[] parameters = mi.GetParameters();
            Type[] parameterTypes = new Type[parameters.Length];

            for (int i = 0; i < parameterTypes.Length; ++i)
                parameterTypes[i] = parameters[i].ParameterType;

            MethodBuilder mb;
            ILGenerator generator;

            // FamANDAssem combined with Family gives the Public access value. Virtual lets the
            // method satisfy the interface member of the same name.
            mb = typeBuilder.DefineMethod(mi.Name, MethodAttributes.FamANDAssem |
                MethodAttributes.Family | MethodAttributes.Virtual,
                mi.ReturnType, parameterTypes);

            generator = mb.GetILGenerator();
            GenerateMethodBody(generator, parameterTypes, baseType);
            // GenerateMethodBody leaves the object returned by InvokeMethod on the stack.
            // GenerateReturn then converts it to the declared return type or pops it.
            GenerateReturn(generator, mi.ReturnType);
            return mb;
        }

        /// <summary>
        /// Generate a property whose getter and setter re-execute on the parent object.
        /// </summary>
        /// <param name="type">the class builder to use</param>
        /// <param name="pi">the property info</param>
        /// <param name="baseType">the nulltype base class</param>
        /// <returns>the property builder</returns>
        public static PropertyBuilder GenerateProperty(TypeBuilder type, PropertyInfo pi, Type baseType)
        {
            // Getter and setter are generated only if the interface property declares them.
            PropertyBuilder pb = type.DefineProperty(pi.Name, PropertyAttributes.None,
                                        pi.PropertyType, new Type[] { });
            if (pi.GetGetMethod() != null)
                pb.SetGetMethod(GenerateMethod(type, pi.GetGetMethod(), baseType));

            if (pi.GetSetMethod() != null)
                pb.SetSetMethod(GenerateMethod(type, pi.GetSetMethod(), baseType));

            return pb;

        }

        /// <summary>
        /// Generates an event for the supplied event info at the given type. The
        /// add/remove methods re-execute on the parent object.
        /// </summary>
        /// <param name="typeBuilder">the type being built up</param>
        /// <param name="eventInfo">the event info for the event</param>
        /// <param name="baseType">the nulltype base class</param>
        /// <returns>the event builder</returns>
        public static EventBuilder GenerateEvent(TypeBuilder typeBuilder, EventInfo eventInfo, Type baseType)
        {
            EventBuilder eb = typeBuilder.DefineEvent(eventInfo.Name,
                EventAttributes.None, 
                 eventInfo.EventHandlerType);
            // The add and remove accessors forward to the parent just like ordinary methods.
            if (eventInfo.GetAddMethod() != null)
                eb.SetAddOnMethod(GenerateMethod(typeBuilder, eventInfo.GetAddMethod(), baseType));

            if (eventInfo.GetRemoveMethod() != null)
                eb.SetRemoveOnMethod(GenerateMethod(typeBuilder, eventInfo.GetRemoveMethod(), baseType));
            return eb;
        }

        private static void GenerateMethodBody(ILGenerator generator, Type[] parameters, Type baseType)
        {
            // Local 0 holds the resolved parent, local 1 the argument array, and local 2 the
            // InvokeMethod result. The Stloc_0, Stloc_1 and Stloc_2 opcodes below depend on this
            // order.
            generator.DeclareLocal(typeof(IDomainObjectImpl));
            generator.DeclareLocal(typeof(object[]));
            generator.DeclareLocal(baseType.GetMethod("InvokeMethod").ReturnType);

            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Call, baseType.GetMethod("ResolveIfPossible"));
            generator.Emit(OpCodes.Stloc_0);

            generator.Emit(OpCodes.Ldc_I4, parameters.Length);
            generator.Emit(OpCodes.Newarr, typeof(object));
            generator.Emit(OpCodes.Stloc_1);

            for (int i = 0; i < parameters.Length; ++i)
            {
                generator.Emit(OpCodes.Ldloc_1);
                generator.Emit(OpCodes.Ldc_I4, i);
                // Argument 0 is this, so parameter i is argument i + 1.
                generator.Emit(OpCodes.Ldarg, (short)(i + 1));
                // Value types are boxed because the argument array holds objects.
                if (parameters[i].IsValueType)
                    generator.Emit(OpCodes.Box, parameters[i]);
                if (parameters[i].IsByRef)
                {
                    Type elementType = parameters[i].GetElementType();
                    if (elementType.IsValueType)
                    {
                        generator.Emit(OpCodes.Ldobj, elementType);
                        generator.Emit(OpCodes.Box, elementType);
                    }
                    else
                        generator.Emit(OpCodes.Ldind_Ref);
                }
                generator.Emit(OpCodes.Stelem_Ref);
            }

            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Ldloc_0);
            // The currently executing generated method tells the base class which member to
            // re-execute on the parent.
            generator.Emit(OpCodes.Call, typeof(MethodBase).GetMethod("GetCurrentMethod"));
            generator.Emit(OpCodes.Call, baseType.GetMethod("GetMethodToCall"));
            generator.Emit(OpCodes.Ldloc_0);
            generator.Emit(OpCodes.Ldloc_1);
            generator.Emit(OpCodes.Call, baseType.GetMethod("InvokeMethod"));
            generator.Emit(OpCodes.Stloc_2);

            // After the call, by-ref arguments are written back from the array, so changes the
            // parent makes to ref or out parameters reach the caller.
            for (int i = 0; i < parameters.Length; ++i)
            {
                if (parameters[i].IsByRef)
                {
                    generator.Emit(OpCodes.Ldarg_S, (byte)(i + 1));
                    generator.Emit(OpCodes.Ldloc_1);
                    generator.Emit(OpCodes.Ldc_I4, i);
                    generator.Emit(OpCodes.Ldelem_Ref);
                    Type elementType = parameters[i].GetElementType();
                    if (elementType.IsValueType)
                    {
                        generator.Emit(OpCodes.Unbox_Any, elementType);
                        generator.Emit(OpCodes.Stobj, elementType);
                    }
                    else
                    {
                        generator.Emit(OpCodes.Castclass, elementType);
                        generator.Emit(OpCodes.Stind_Ref);
                    }
                }
            }
            // The result is left on the stack for GenerateReturn.
            generator.Emit(OpCodes.Ldloc_2);
        }
    }
}
