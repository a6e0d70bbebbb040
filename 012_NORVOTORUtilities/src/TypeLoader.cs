/*
 * Builds and configures objects from XML elements by reflection. InstantiateFrom picks a public
 * constructor whose parameter names match the element's attribute names and calls it with the
 * attribute values. ConfigureFrom then matches each child element to a property by local name and
 * hands it to ApplyPropertyValue. That method converts text for enum, primitive and string
 * properties, builds other settable properties recursively, configures get-only ones in place, and
 * adds Item children to ICollection<T> instances.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Collections;

namespace NORVOTOR.Utilities
{
   public static class TypeLoader
   {
      public static T InstantiateFrom<T>(XElement element)
      {
         return InstantiateFrom<T>(typeof(T), element);
      }

      public static T InstantiateFrom<T>(this Type type, XElement element)
      {
         return (T)type.InstantiateFrom(element);
      }

      public static object InstantiateFrom(this Type type, XElement element)
      {
         object instance = type.CreateInstance(element);
         // When no constructor matches, null is returned and no child elements are applied.
         if (null != instance)
         {
            ConfigureFrom(instance, element);
         }
         return instance;
      }

      public static void ConfigureFrom(object instance, XElement element)
      {
         if (null != element)
         {
            // Non-public properties take part in the match; a child whose name matches no property
            // gives a null propInfo and is ignored.
            var properties = instance.GetType()
               .GetProperties(BindingFlags.Instance | BindingFlags.Public |
                  BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            foreach (var subElement in element.Elements())
            {
               PropertyInfo propInfo = (from pi in properties
                                        where (pi.Name == subElement.Name.LocalName)
                                        select pi).FirstOrDefault();

               ApplyPropertyValue(instance, propInfo, subElement);
            }
         }
      }

      private static void ApplyPropertyValue(object instance, PropertyInfo propInfo, XElement element)
      {
         if (null != propInfo)
         {
            string configValue = element.Value;
            try
            {
               var instanceType = instance.GetType();
               var propertyType = propInfo.PropertyType.GetUnderlyingType();

               // The collection check looks at the instance's interfaces, not at the property
               // type, and the Item branch runs only when a property named Item was found, which
               // an indexer provides.
               var collectInterface = instanceType.GetInterfaces()
                  .FirstOrDefault(i => (i.IsGenericType) && 
                                       (i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>)));
               
               // handle Item elements for ICollection interfaces
               if ("Item" == element.Name.LocalName && null != collectInterface)
               {
                  // Each Item element is built like a top-level element using the collection's
                  // element type and is added through ICollection<T>.Add; a null result is not
                  // added.
                  var itemType = collectInterface.GetGenericArguments()[0];
                  object instItem = InstantiateFrom(itemType, element);
                  if (null != instItem)
                  {
                     collectInterface.GetMethod("Add", new[] { itemType }).Invoke(instance, new[] { instItem });
                  }
               }
               else
               {
                  object value = null;
                  bool assigned = false;

                  // check for enums
                  if ((propertyType.IsEnum) && 
                      EnumParser.TryParse(propertyType, configValue, out value))
                  {
                     assigned = true;
                  }

                  if (!assigned)
                  {
                     // Text is converted with Convert.ChangeType, so <Count>5</Count> on an int
                     // property sets 5.
                     if (propertyType.IsPrimitive || propertyType == typeof(string))
                     {
                        value = Convert.ChangeType(configValue, propertyType);
                        assigned = true;
                     }
                  }

                  if (!assigned)
                  {
                     // GetSetMethod without arguments returns only a public setter; when there is
                     // one, a fresh object is built from the element and assigned, replacing any
                     // current value.
                     var setMethod = propInfo.GetSetMethod();
                     if (null != setMethod)
                     {
                        value = propertyType.InstantiateFrom(element);
                        assigned = true;
                     }
                     else
                     {
                        var getMethod = propInfo.GetGetMethod();
                        if (null != getMethod)
                        {
                           // Without a public setter, the current value is read and configured in
                           // place, so nothing is assigned back.
                           value = getMethod.Invoke(instance, null);
                           ConfigureFrom(value, element);
                           assigned = false;
                        }
                     }
                  }

                  if (assigned)
                  {
                     propInfo.SetValue(instance, value, null);
                  }
               }
            }
            catch (Exception ex)
            {
               // The new message names the type, the property and the raw text, and appends only
               // the original exception's message.
               throw new InvalidOperationException(
                  String.Format("Configuring {0}: Failed to set '{1}' to value of '{2}'",
                    instance.GetType().Name, propInfo.Name, configValue) + Environment.NewLine +
                  "Inner Exception: " + ex.Message);
            }
         }
      }

      private static object CreateInstance(this Type type, XElement element)
      {
         // Attribute values stay strings, so the chosen constructor's parameters must accept
         // strings; <Host Name="a" Port="80"/> needs a public constructor with parameters named
         // Name and Port.
         ConstructorInfo ctor = type.FindConstructor(element);
         if (null != ctor)
         {
            // Attribute values are passed as strings in parameter order, each looked up by the
            // parameter's name. With no element, a null array calls the
            // parameterless constructor.
            object[] ctorArgs = (null != element) ? 
               ctor.GetParameters().Select(p => (object)element.Attributes().First(a => a.Name.LocalName == p.Name).Value).ToArray() : 
               null;

            return ctor.Invoke(ctorArgs);
         }
         return null;
      }

      private static ConstructorInfo FindConstructor(this Type type, XElement element)
      {
         var ctors = type.GetConstructors();
         // With no element the name list is empty; otherwise the attribute names are compared with
         // each public constructor's parameter names through IsEquivalentTo, and the first match
         // wins.
         string[] ctorArgNames = (null != element) ? 
            element.Attributes().Select(a => a.Name.LocalName).ToArray() : 
            new string[0];

         return ctors.Where(ci => ci.GetParameters().Select(p => p.Name)
                                      .IsEquivalentTo(ctorArgNames))
                     .FirstOrDefault();
      }
   }
}
