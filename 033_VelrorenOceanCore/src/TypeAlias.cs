/*
 * Wraps a base type in a TypeDelegator that reports a given alias as its Name and a derived
 * FullName, so one base type can give several distinct Type values. The constructor is private, so
 * instances come from the Create methods, and equality combines the wrapped type with the alias.
 */
using System;
using System.Reflection;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Type alias class.
    /// Type alias represents a unique type
    /// which can be used for service Alias registration.
    /// That way, you can have distinct Alias to access your
    /// service via the Service Factory.
    /// </summary>
    public sealed class TypeAlias : TypeDelegator
    {
        #region Constructor
        
        private TypeAlias(Type baseType, string alias) : base(baseType) 
        {
            this.alias = alias;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Returns the wrapped type itself rather than that type's own base type.
        /// </summary>
        public override Type BaseType
        {
            get
            {
                return typeImpl;
            }
        }

        public override string FullName
        {
            get
            {
                // For example, typeof(string) with alias "x" gives "System.String_x".
                return GetAliasedName(typeImpl, alias);
            }
        }

        public override string Name
        {
            get
            {
                return alias;
            }
        }
        #endregion

        #region Methods
        public static Type Create(string alias)
        {
            // With object as the base, FullName and Name are both just the alias.
            return Create(typeof(object), alias);
        }

        public static Type Create(Type baseType, string alias)
        {
            return new TypeAlias(baseType, alias);
        }

        private bool Equals(TypeAlias obj)
        {
            // Two aliases are equal only when both the wrapped type and the alias string match.
            return obj.typeImpl.Equals(typeImpl) && obj.alias.Equals(alias);
        }

        public override bool Equals(object obj)
        {
            TypeAlias a = obj as TypeAlias;
            if (a == null)
                return false;

            return this.Equals(a);
        }

        public static string GetAliasedName(Type baseType, string alias)
        {
            ArgumentValidation.CheckForNullReference(baseType, "baseType");

            // Object is special-cased so an alias over object reports the bare alias as its full
            // name.
            if (baseType == typeof(object))
                return alias;
            
            return baseType.FullName + "_" + alias;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ alias.GetHashCode();
        }
        #endregion Methods

        #region Fields
        readonly string alias;
        #endregion Fields
    }
}
