using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    /// <summary>
    /// IL Emit derived methods that are hardcoded/cached into generated assemblies.
    /// <remarks>
    /// IMPORTANT: This method is hard coded into generated IL. Any time you change the 
    /// signature of these methods, you will have to regenerate all assemblies.
    /// </remarks>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class PrivateNullObjectCallbackImplementations
    {
        private PrivateNullObjectCallbackImplementations() { }

        /// <summary>
        /// For void this returns a boxed 0 so there is an object for the emitted Pop to discard.
        /// Other value types get their default, for example 0 for int or false for bool.
        /// </summary>
        private static ValueType ForceValueType(Type type)
        {
            if (type.Equals(typeof(void)))
                return 0;
            return (ValueType) Activator.CreateInstance(type);
        }

        /// <summary>
        /// IL Emit derived methods that are hardcoded/cached into generated assemblies.
        /// <remarks>
        /// IMPORTANT: This method is hard coded into generated IL. Any time you change the 
        /// signature of these methods, you will have to regenerate all assemblies.
        /// </remarks>
        /// </summary>
        public static object DefaultGetCallback(object sender, string memberName, Type returnType)
        {
            INullObject impl = (INullObject)sender;
            // Substring(4) strips the "get_" prefix, so "get_Count" is looked up as "Count". A
            // name shorter than four characters would throw.
            object o = impl.GetCallback(memberName.Substring(4), returnType);
            // A null result for a value-type member is replaced by the default value, because the
            // emitted unbox cannot handle null.
            if (returnType.IsValueType && o == null)
                o = ForceValueType(returnType);
            return o;
        }

        /// <summary>
        /// IL Emit derived methods that are hardcoded/cached into generated assemblies.
        /// <remarks>
        /// IMPORTANT: This method is hard coded into generated IL. Any time you change the 
        /// signature of these methods, you will have to regenerate all assemblies.
        /// </remarks>
        /// </summary>
        public static object DefaultSetCallback(object sender, string memberName, Type returnType)
        {
            INullObject impl = (INullObject)sender;
            // Unlike the getter, the full accessor name including "set_" is passed. The null
            // return is popped by the void setter.
            impl.SetCallback(memberName);
            return null;
        }

        /// <summary>
        /// IL Emit derived methods that are hardcoded/cached into generated assemblies.
        /// <remarks>
        /// IMPORTANT: This method is hard coded into generated IL. Any time you change the 
        /// signature of these methods, you will have to regenerate all assemblies.
        /// </remarks>
        /// </summary>
        public static object DefaultMethodCallback(object sender, string memberName, Type returnType)
        {
            INullObject impl = (INullObject)sender;
            // Method names are passed unchanged. A null result for a value-type return, including
            // void, becomes a default value so the emitted return code still works.
            object o = impl.MethodCallback(memberName, returnType);
            if (returnType.IsValueType && o == null)
                o = ForceValueType(returnType);
            return o;
        }
    }
}
