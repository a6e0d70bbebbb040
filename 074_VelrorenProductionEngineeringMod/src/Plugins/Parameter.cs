/*
 * Named parameter with a unit, a current value and a default, plus a reader that turns a binary
 * blob into a name-keyed dictionary of parameters. GetParameters reads the whole stream into a
 * byte array and closes it. It then runs BinaryFormatter with a nested binder that rejects any
 * type outside an allowed set. The binder sees every type name the formatter meets, and its checks
 * recurse through array elements and generic arguments. GetActualValue and Clone are virtual and
 * are overridden by subclasses such as OptionParameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Option))]
    [KnownType(typeof(OptionParameter))]
    [KnownType(typeof(RangeParameter))]
    public class Parameter
    {
        /// <summary>
        /// Types whose full name starts with this prefix pass the binder whatever assembly they
        /// come from.
        /// </summary>
        private const string ProductNamespacePrefix = "Velroren.Production.Engineering.";

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public int UnitClass { get; set; }

        [DataMember]
        public string Measurement { get; set; }

        [DataMember]
        public Object Value { get; set; }

        [DataMember]
        public Object DefaultValue { get; set; }

        /// <summary>
        /// Returns an empty dictionary when blobData is null or has no bytes. A non-null stream is
        /// always closed here. If the blob holds something other than Dictionary&lt;string,
        /// Parameter&gt;, the 'as' cast gives null, so callers can receive null.
        /// </summary>
        public static Dictionary<string, Parameter> GetParameters(Stream blobData)
        {
            Dictionary<string, Parameter> inParameters = new Dictionary<string, Parameter>();
            if (blobData != null)
            {
                // The buffer is sized from Length, so the stream has to be able to report its
                // length.
                byte[] blobDataArray = new byte[blobData.Length];
                if (blobData.Length > 0)
                {
                    int offset = 0;
                    int read;
                    // Read may return fewer bytes than requested, so the loop keeps going until
                    // the buffer is full or Read returns 0. If the stream ends early, the rest of
                    // the buffer stays zero.
                    while (offset < blobDataArray.Length && (read = blobData.Read(blobDataArray, offset, blobDataArray.Length - offset)) > 0)
                    {
                        offset += read;
                    }
                }
                blobData.Close();
                using (MemoryStream parametersMainStream = new MemoryStream(blobDataArray))
                {
                    BinaryFormatter binFormat = new BinaryFormatter();
                    // The binder is set before Deserialize so that every type in the blob passes
                    // through BindToType.
                    binFormat.Binder = new ParameterSerializationBinder();
                    if (parametersMainStream.Length > 0)
                    {
                        inParameters = (binFormat.Deserialize(parametersMainStream) as Dictionary<string, Parameter>);
                    }
                }
            }
            return inParameters;
        }

        /// <summary>
        /// Value wins whenever it is non-null; otherwise DefaultValue is returned, which may itself
        /// be null.
        /// </summary>
        public virtual Object GetActualValue()
        {
            if (Value != null)
            {
                return Value;
            }
            return DefaultValue;
        }

        /// <summary>
        /// Shallow copy: the new parameter shares the Value and DefaultValue objects with this one.
        /// </summary>
        public virtual Parameter Clone()
        {
            var param = new Parameter { Name = Name, DisplayName = DisplayName, UnitClass = UnitClass, Measurement = Measurement, Value = Value, DefaultValue = DefaultValue };
            return param;
        }

        /// <summary>
        /// Restricts stored parameters to product types, basic system types and generic collections.
        /// </summary>
        private sealed class ParameterSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Builds an assembly-qualified name and resolves the assembly through ResolveAssembly.
            /// Passing false makes an unresolvable name yield null instead of throwing. Both a null
            /// result and a disallowed type end in SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, ResolveAssembly, null, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type is not allowed in parameters: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Prefers an already loaded assembly whose simple name matches, ignoring version and
            /// public key. Otherwise it tries Assembly.Load and turns any failure into null.
            /// </summary>
            private static Assembly ResolveAssembly(AssemblyName name)
            {
                var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name.Name);
                if (loaded != null)
                {
                    return loaded;
                }
                try
                {
                    return Assembly.Load(name);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Example: Dictionary&lt;string, Parameter&gt; first checks string (core assembly,
            /// System namespace) and Parameter (product prefix). It then checks its open definition
            /// Dictionary`2 in System.Collections.Generic, so it passes.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    // Arrays are judged by their element type, recursively, so int[][] comes down
                    // to int.
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    if (type.GetGenericArguments().Any(t => !IsAllowed(t)))
                    {
                        return false;
                    }
                    // Once every argument passes, the open generic definition is what the
                    // remaining checks examine.
                    type = type.GetGenericTypeDefinition();
                }
                if (type.FullName != null && type.FullName.StartsWith(ProductNamespacePrefix, StringComparison.Ordinal))
                {
                    return true;
                }
                // Outside the product prefix, only types from the assembly that defines object can
                // qualify. Even there, delegates and System.DelegateSerializationHolder are
                // refused.
                if (type.Assembly != typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                {
                    return false;
                }
                // The namespace must be exactly System or System.Collections.Generic, so types in
                // System.IO, for example, are rejected.
                return type.Namespace == "System" || type.Namespace == "System.Collections.Generic";
            }
        }
    }
}
