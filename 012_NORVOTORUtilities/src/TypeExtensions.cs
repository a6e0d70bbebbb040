/*
 * Reflection helpers that unwrap and wrap Nullable<T>, test against a fixed set of numeric types,
 * and list properties that BrowsableAttribute does not hide.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace NORVOTOR.Utilities
{
   public static class TypeExtensions
   {
      public static Type GetUnderlyingType(this Type type)
      {
         // Only a closed Nullable<T> such as int? is unwrapped, here to int; the open Nullable<>
         // definition and every other type come back unchanged.
         if ((type.IsGenericType) && 
             (!type.IsGenericTypeDefinition) &&
             (typeof(Nullable<>) == type.GetGenericTypeDefinition()))
         {
            return type.GetGenericArguments()[0];
         }
         else
         {
            return type;
         }
      }

      public static Type GetNullableType(this Type type)
      {
         type = type.GetUnderlyingType();
         // After unwrapping, both int and int? yield int?; reference types and generic value types
         // such as KeyValuePair<,> yield null.
         if (type.IsValueType && !type.IsGenericType)
         {
            return typeof(Nullable<>).MakeGenericType(type);
         }

         return null;
      }

      /// <summary>
      /// Only short, int, long, float, double and decimal count as numeric; byte, uint, ulong and
      /// the other primitives return false.
      /// </summary>
      public static bool IsNumeric(this Type valueType)
      {
         if (valueType.IsPrimitive)
         {
            if (valueType == typeof(short) ||
                valueType == typeof(int) ||
                valueType == typeof(long) ||
                valueType == typeof(float) ||
                valueType == typeof(double))
            {
               return true;
            }
         }
         else
         {
            if (valueType == typeof(decimal))
            {
               return true;
            }
         }

         return false;
      }

      public static PropertyInfo[] GetBrowsableProperties(this Type type)
      {
         // Public properties are kept unless a BrowsableAttribute, declared or inherited, says
         // false; a property without the attribute is kept.
         return (from pi in type.GetProperties()
                 let browsable = pi.GetCustomAttribute<BrowsableAttribute>()
                 where ((null == browsable) || browsable.Browsable)
                 select pi).ToArray();
      }

      public static T GetCustomAttribute<T>(this MemberInfo element) where T : Attribute
      {
         return (T)element.GetCustomAttributes(typeof(T), true).FirstOrDefault();
      }
   }
}
