using System;

namespace JetBrains.Annotations
{
    /// <summary>
    /// Specifies the condition that an assertion method checks for its argument.
    /// </summary>
    enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    /// <summary>
    /// Indicates how the member of type or entire class could be used: 
    /// instantiated, accessed explicitly, or distantly via reflection.
    /// <see cref="ImplicitUseKindFlags"/> for more details about available options.
    /// </summary>
    [Flags]
    enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default combines Access, Assign and InstantiatedWithFixedConstructorSignature, so its
        /// value is 0x7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Applicable for members 'used' (=have accessed or assigned) by code, external to this project. 
        /// Marked property accessed explicitly, instantiated with fixed constructor signature, might be assigned implicitly (e.g. by IoC/DI or other tools)
        /// </summary>
        Access = 0x1,
        /// <summary>
        /// Applicable for members 'used' (=have accessed or assigned) by code, external to this project. 
        /// Marked property can not be accessed explicitly, but might be assigned implicitly (e.g. by IoC/DI or other tools)
        /// </summary>
        Assign = 0x2,
        /// <summary>
        /// Applicable for classes or interfaces
        /// marked class is instantiated somewhere, fixed constructor signature is to be considered by code analysis
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 0x4,
        /// <summary>
        /// Applicable for classes or interfaces
        /// marked class is instantiated somewhere, but not versioned constructors is not to be analyzed (e.g. class is assigned implicitly)
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 0x8,
    }

    /// <summary>
    /// Specifies how a collection is accessed by a member.
    /// </summary>
    [Flags]
    enum CollectionAccessType
    {
        None = 0,
        Read = 0x1,
        ModifyExistingContent = 0x2,
        /// <summary>
        /// UpdatedContent includes the ModifyExistingContent bit, so a check for
        /// ModifyExistingContent also matches UpdatedContent (0x2 | 0x4 = 0x6).
        /// </summary>
        UpdatedContent = ModifyExistingContent | 0x4,
    }

    /// <summary>
    /// Specify what is considered to be used implicitly.
    /// </summary>
    [Flags]
    enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default refers to Itself and so has the value 0x1.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Mark as implicitly used entity, e.g. marked as accessed or assigned type member, or class 
        /// </summary>
        Itself = 0x1,
        /// <summary>
        /// Mark as implicitly used members of marked enyity type e.g. for type {} marks all properties or constructors,
        /// if combined with <see cref="WithMembers"/> marks all members for arbitrary nested types e.g. for type {} also marks nested type properties 
        /// </summary>
        Members = 0x2,
        /// <summary>
        /// WithMembers is 0x3, the union of Itself and Members.
        /// </summary>
        WithMembers = Itself | Members
    }
}
