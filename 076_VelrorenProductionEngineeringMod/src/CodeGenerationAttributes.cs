// Written for the build: markers that the generated business-rule and method code carries
// (CurveDataSeabedImpl, InvolvedEntitySeabedImpl). Nothing reads them back.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    public enum InvalidateCachesUsage
    {
        DriverIsInputToCallerRule
    }

    public enum GenerationMethod
    {
        DomainStaticPattern,
        DomainDynamicPattern
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class InvalidatingCachesRuleAttribute : Attribute
    {
        public InvalidatingCachesRuleAttribute(string[] Attributes, string[] DependentProperties)
        {
            this.Attributes = Attributes;
            this.DependentProperties = DependentProperties;
        }

        public string[] Attributes { get; }

        public string[] DependentProperties { get; }

        public InvalidateCachesUsage Usage { get; set; }

        public Type[] DriverDependentTypes { get; set; }

        public bool HasNoExternalDependencies { get; set; }

        public bool HasNoInternalDependents { get; set; }

        public string CacheType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class MethodInfoPropertyAttribute : Attribute
    {
        public bool IsCodeGenerated { get; set; }

        public GenerationMethod GenerationMethod { get; set; }
    }

    // The code-analysis hint on the generated accessors' Query methods (GravelPackAccessor,
    // GroupEntityAccessor); nothing reads it back.
    public static class CodeAnalyzerHint
    {
        [AttributeUsage(AttributeTargets.Method)]
        public sealed class TooManyParametersMayBeNeededAttribute : Attribute
        {
            public TooManyParametersMayBeNeededAttribute(string justification)
            {
            }
        }
    }
}
