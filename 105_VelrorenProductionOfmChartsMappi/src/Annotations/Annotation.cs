namespace Velroren.Production.Ofm.Charts.Mapping.Annotations
{
    using System;

    /// <summary>
    /// Indicates the condition type of an assertion.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to true
        /// </summary>
        IS_TRUE = 0,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to false
        /// </summary>
        IS_FALSE = 1,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to null value
        /// </summary>
        IS_NULL = 2,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to not null value
        /// </summary>
        IS_NOT_NULL = 3,
    }

    /// <summary>
    /// Determines access type of collection
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// no access
        /// </summary>
        None = 0,
        /// <summary>
        /// for reading
        /// </summary>
        Read = 1,
        /// <summary>
        /// for adding or remove updated content in collection
        /// </summary>
        ModifyExistingContent = 2,
        /// <summary>
        /// for adding new content of the collection
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }

    /// <summary>
    /// Provides information why element is used (e.g. it can  be instantiated by DI container).
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default behavior for ImplicitUse attribute
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Only entity marked with attribute considered used
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to a member
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specify what is considered used implicitly.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default value: member target itself
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Member target itself
        /// </summary>
        Itself = 1,
        /// <summary>
        /// Members which declared in the type
        /// </summary>
        Members = 2,
        /// <summary>
        /// Target itself and all members
        /// </summary>       
        WithMembers = Itself | Members
    }
}
