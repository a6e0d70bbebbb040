/*
 * Extension method that copies public property values from one object onto another by matching
 * property names. The stream result constructors use it to fill their many properties from engine
 * objects in one call.
 */
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
   internal static class Helper
   {
      public static void CopyProperties<T1, T2>(this T1 destination, T2 source)
         where T1 : class
         where T2 : class
      {
         var sourceProperties = @source.GetType().GetProperties(
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

         var destinationProperties = destination.GetType().GetProperties(
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);

         foreach (PropertyInfo prop in sourceProperties)
         {
            PropertyInfo matchingTargetInfo =
               destinationProperties.FirstOrDefault(x => x.Name == prop.Name);

            // Names must match exactly, case included. A source property with no same-named
            // writable target is skipped, and target properties with no source are left untouched.
            if (matchingTargetInfo != default(PropertyInfo) && matchingTargetInfo.CanWrite)
            {
               var value = prop.GetValue(source, null);
               matchingTargetInfo.SetValue(destination, value, null);
            }
         }
      }
   }
}
