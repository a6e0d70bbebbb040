/*
 * Declares marker attributes that carry no logic. Each constructor is empty, forwards to another
 * constructor, or copies its arguments into get-only properties with private setters, so the
 * values are fixed once an instance is built. Each AttributeUsage list decides which code elements
 * may carry that attribute. ExcludeFromCodeCoverage keeps all of them out of coverage figures.
 * NamedParameter and OptionalValue are themselves applied to the parameters and properties of
 * other attributes in this same file.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace JetBrains.Annotations
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    internal sealed class OptionalValueAttribute : Attribute
    {
        public OptionalValueAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    internal sealed class NamedParameterAttribute : Attribute
    {
        public NamedParameterAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class ValueAnnotationAttribute : Attribute
    {
        public ValueAnnotationAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class ItemAnnotationAttribute : Attribute
    {
        public ItemAnnotationAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    internal sealed class TypeAnnotationAttribute : Attribute
    {
        public TypeAnnotationAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    internal sealed class FormatStringAttribute : Attribute
    {
        /// <summary>
        /// The name is stored exactly as passed. Nothing here checks it against a real parameter,
        /// and null is kept unchanged.
        /// </summary>
        public FormatStringAttribute([NamedParameter] string formatParameterName)
        {
            FormatParameterName = formatParameterName;
        }

        [NamedParameter]
        public string FormatParameterName { get; private set; }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    internal sealed class ElementNameAttribute : Attribute
    {
        /// <summary>
        /// The name is copied without validation, so an empty or null name is stored as is.
        /// </summary>
        public ElementNameAttribute([NamedParameter] string name)
        {
            Name = name;
        }

        [NamedParameter]
        public string Name { get; private set; }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class ParameterMarkerAttribute : Attribute
    {
        public ParameterMarkerAttribute()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class MethodParameterNameAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves ParameterName null, which matches the OptionalValue mark
        /// on that property.
        /// </summary>
        public MethodParameterNameAttribute()
        {
        }

        public MethodParameterNameAttribute([NamedParameter] string parameterName)
        {
            ParameterName = parameterName;
        }

        [OptionalValue]
        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// AllowMultiple is true, so one method may carry several contracts, each as a separate
    /// instance.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    internal sealed class StateContractAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument constructor with forceFullStates false, so both forms end
        /// with Contract and ForceFullStates set.
        /// </summary>
        public StateContractAttribute([NamedParameter] string contract)
            : this(contract, false)
        {
        }

        public StateContractAttribute([NamedParameter] string contract, bool forceFullStates)
        {
            Contract = contract;
            ForceFullStates = forceFullStates;
        }

        [NamedParameter]
        public string Contract { get; private set; }

        /// <summary>
        /// This stays false unless the two-argument constructor is called with true.
        /// </summary>
        public bool ForceFullStates { get; private set; }
    }
}
