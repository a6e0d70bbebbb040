/*
 * Pairs a Type with an optional string name as a value-type lookup key. Two keys are equal only
 * when both the Type and the string match, with a null name matching only null, and the hash is
 * computed once in the constructor.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
   internal struct TrickleDownRegistryKey : IEquatable<TrickleDownRegistryKey>
   {
      public readonly string Key;
      public readonly Type Type;

      private readonly int hashcode;

      public TrickleDownRegistryKey([NotNull] Type type, [CanBeNull] string key)
      {
         Preconditions.ArgumentNotNull(type, nameof(type));
         Type = type;
         Key = key;
         // A null key contributes 0 to the XOR, so a key with no name hashes the same as its Type
         // alone.
         hashcode = type.GetHashCode() ^ (key != null ? key.GetHashCode() : 0);
      }

      public static bool operator ==(TrickleDownRegistryKey lhs, TrickleDownRegistryKey rhs)
      {
         return lhs.Equals(rhs);
      }

      public static bool operator !=(TrickleDownRegistryKey lhs, TrickleDownRegistryKey rhs)
      {
         return !lhs.Equals(rhs);
      }

      public override bool Equals(object obj)
      {
         if (obj == null || GetType() != obj.GetType())
            return false;

         var typeKey = (TrickleDownRegistryKey)obj;
         // The cached hashes are compared first as a cheap rejection before the Type and the
         // string are compared.
         return hashcode == typeKey.hashcode && Type == typeKey.Type && Key == typeKey.Key;
      }

      public bool Equals(TrickleDownRegistryKey other)
      {
         return hashcode == other.hashcode && Type == other.Type && Key == other.Key;
      }

      public override int GetHashCode()
      {
         return hashcode;
      }
   }
}
