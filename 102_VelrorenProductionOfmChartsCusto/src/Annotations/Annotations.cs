using System;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Annotations {
    /// <summary>
    /// Indicates the condition type of an assertion.
    /// </summary>
    public enum AssertionConditionType : int {
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to true.
        /// </summary>
        IS_TRUE,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to false.
        /// </summary>
        IS_FALSE,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to null value.
        /// </summary>
        IS_NULL,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to not null value.
        /// </summary>
        IS_NOT_NULL,
    }

    /// <summary>
    /// Specifies how a method accesses a collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType : int {
        /// <summary>
        /// The collection is not accessed.
        /// </summary>
        None = 0,
        /// <summary>
        /// The collection content is read.
        /// </summary>
        Read = 1,
        /// <summary>
        /// The existing content of the collection is modified.
        /// </summary>
        ModifyExistingContent = 2,
        /// <summary>
        /// The collection content is updated, including adding new items.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }

    /// <summary>
    /// Specifies what is considered to be the usage.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags : int {
        /// <summary>
        /// Default is defined before its parts, which C# allows; it equals 7, that is Access,
        /// Assign and fixed-signature instantiation, but not the no-fixed-signature kind (8).
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Only entity marked with attribute considered used.
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to a member.
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Specify what is considered to be used implicitly.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags : int {
        /// <summary>
        /// Default marks only the entity itself (1), not its members; WithMembers (3) covers both.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Itself holds bit value 1 so it can combine with Members (2) as flags.
        /// </summary>
        Itself = 1,
        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,
        /// <summary> Entity marked with attribute and all its members considered used.</summary>
        WithMembers = Itself | Members
    }
}
