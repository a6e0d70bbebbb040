/*
 * Declares attribute classes that carry no behavior and only attach metadata to code elements.
 * Each class is sealed, internal to this assembly and excluded from code-coverage measurement. Its
 * AttributeUsage decides which elements it may decorate and whether it may repeat, and the
 * compiler rejects any other placement. The attributes that take arguments copy them into
 * properties with private setters, so their values are fixed once the instance is built. Nothing
 * in this code reads them back.
 */
namespace JetBrains.Annotations
{
    using JetBrains.Annotations;
    using System;

    #region ReSharper disable

    // ReSharper disable InconsistentNaming

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Property)]
    internal sealed class XamlItemStyleOfItemsControlAttribute : global::System.Attribute
    {
        /// <summary>
        /// The constructor takes no arguments, so applying the attribute to a property is the whole
        /// signal.
        /// </summary>
        public XamlItemStyleOfItemsControlAttribute()
        {
        }
    }

    /// <summary>
    /// AttributeTargets.All allows this marker on any element that accepts attributes, including
    /// assemblies, types, members, parameters and return values.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.All)]
    internal sealed class NoReorderAttribute : global::System.Attribute
    {
        public NoReorderAttribute()
        {
        }
    }

    /// <summary>
    /// AllowMultiple = true lets one class carry several usages, one per tag-name and control-type
    /// pair. Without it, a second usage on the same class is a compile error.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class AspChildControlTypeAttribute : global::System.Attribute
    {
        /// <summary>
        /// Backing field for TagName. It is written only through the private setter, which only the
        /// constructor calls.
        /// </summary>
        private string tagName;

        private global::System.Type controlType;

        /// <summary>
        /// NotNull on the parameters is only an annotation. No check runs here, so a null argument
        /// is stored as given.
        /// </summary>
        public AspChildControlTypeAttribute([global::JetBrains.Annotations.NotNull] string tagName, [global::JetBrains.Annotations.NotNull] global::System.Type controlType)
        {
            // Assigns through the properties rather than the fields. Both reach the same storage,
            // and the two assignments are independent, so their order does not matter.
            this.TagName = tagName;
            this.ControlType = controlType;
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        TagName
        {
            get
            {
                return this.tagName;
            }

            // The private setter keeps TagName read-only to code that reads the attribute after
            // construction.
            private set
            {
                this.tagName = value;
            }
        }

        [global::JetBrains.Annotations.NotNull]
        public System.Type
        ControlType
        {
            get
            {
                return this.controlType;
            }

            // Same pattern as TagName: only the constructor sets the value.
            private set
            {
                this.controlType = value;
            }
        }
    }

    /// <summary>
    /// The flags are combined with a bitwise OR, so the attribute may go on either a method or a
    /// property.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Method | global::System.AttributeTargets.Property)]
    internal sealed class AspDataFieldAttribute : global::System.Attribute
    {
        public AspDataFieldAttribute()
        {
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Method | global::System.AttributeTargets.Property)]
    internal sealed class AspDataFieldsAttribute : global::System.Attribute
    {
        public AspDataFieldsAttribute()
        {
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Property)]
    internal sealed class AspMethodPropertyAttribute : global::System.Attribute
    {
        public AspMethodPropertyAttribute()
        {
        }
    }

    /// <summary>
    /// Valid on methods only. The compiler rejects it on a property or a class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Method)]
    internal sealed class RazorHelperCommonAttribute : global::System.Attribute
    {
        public RazorHelperCommonAttribute()
        {
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(System.AttributeTargets.Method)]
    internal sealed class RazorWriteLiteralMethodAttribute : global::System.Attribute
    {
        public RazorWriteLiteralMethodAttribute()
        {
        }
    }

    /// <summary>
    /// Valid only on parameters, for example a single argument of a method.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(System.AttributeTargets.Parameter)]
    internal sealed class RazorWriteMethodParameterAttribute : global::System.Attribute
    {
        public RazorWriteMethodParameterAttribute()
        {
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(System.AttributeTargets.Method)]
    internal sealed class RazorWriteMethodAttribute : global::System.Attribute
    {
        public RazorWriteMethodAttribute()
        {
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Property)]
    internal sealed class RazorLayoutAttribute : global::System.Attribute
    {
        public RazorLayoutAttribute()
        {
        }
    }

    /// <summary>
    /// AllowMultiple lets one class list several attribute names, with each name as a separate
    /// usage.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class AspRequiredAttributeAttribute : global::System.Attribute
    {
        private string attribute;
        /// <summary>
        /// The argument is stored without a null check, despite the NotNull annotation.
        /// </summary>
        public AspRequiredAttributeAttribute([global::JetBrains.Annotations.NotNull] string attribute)
        {
            this.Attribute = attribute;
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        Attribute
        {
            get
            {
                return this.attribute;
            }

            private set
            {
                this.attribute = value;
            }
        }
    }

    /// <summary>
    /// An Assembly target means usages are written as [assembly: ...]. AllowMultiple permits one
    /// usage per namespace name.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class RazorImportNamespaceAttribute : global::System.Attribute
    {
        private string name;

        public RazorImportNamespaceAttribute([global::JetBrains.Annotations.NotNull] string name)
        {
            this.Name = name;
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Property)]
    internal sealed class AspTypePropertyAttribute : global::System.Attribute
    {
        /// <summary>
        /// A bool field defaults to false. However, the only constructor requires the value, so
        /// every usage must state it explicitly.
        /// </summary>
        private bool createConstructorReferences;

        public bool
        CreateConstructorReferences
        {
            get
            {
                return this.createConstructorReferences;
            }

            private set
            {
                this.createConstructorReferences = value;
            }
        }

        /// <summary>
        /// This is the only constructor. Writing the attribute without an argument does not
        /// compile.
        /// </summary>
        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            this.CreateConstructorReferences = createConstructorReferences;
        }
    }

    /// <summary>
    /// An assembly-level attribute that may repeat. Each usage pairs one type string with one field
    /// name.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class RazorInjectionAttribute : global::System.Attribute
    {
        private string type;

        private string fieldName;

        /// <summary>
        /// The type is passed as a string, not a System.Type, so the compiler does not check that
        /// it names an existing type.
        /// </summary>
        public RazorInjectionAttribute([global::JetBrains.Annotations.NotNull] string type, [global::JetBrains.Annotations.NotNull] string fieldName)
        {
            this.Type = type;
            this.FieldName = fieldName;
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        Type
        {
            get
            {
                return this.type;
            }

            private set
            {
                this.type = value;
            }
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        FieldName
        {
            get
            {
                return this.fieldName;
            }

            private set
            {
                this.fieldName = value;
            }
        }
    }

    /// <summary>
    /// An assembly-level attribute that may repeat, holding one directive string per usage.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class RazorDirectiveAttribute : global::System.Attribute
    {
        private string directive;

        /// <summary>
        /// Stores the directive text unchanged. No validation or trimming is done here.
        /// </summary>
        public RazorDirectiveAttribute([global::JetBrains.Annotations.NotNull] string directive)
        {
            this.Directive = directive;
        }

        [global::JetBrains.Annotations.NotNull]
        public string
        Directive
        {
            get
            {
                return this.directive;
            }

            private set
            {
                this.directive = value;
            }
        }
    }

    // ReSharper restore InconsistentNaming
    #endregion ReSharper disable
}
