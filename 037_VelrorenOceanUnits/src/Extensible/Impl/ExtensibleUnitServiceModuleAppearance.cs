using System;
using System.Reflection;
using System.Globalization;
using Velroren.Ocean.Core;
using System.ComponentModel;

namespace Velroren.Ocean.Units.Extensible.Impl
{
   /// <summary>
   /// This class implements IModuleAppearance for the Unit Module.
   /// </summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public class ExtensibleUnitServiceModuleAppearance : IModuleAppearance
   {
      #region IModuleAppearance Members

      /// <summary>
      /// Returns the display name of extensible unit module.
      /// </summary>
      /// <returns>Display Name</returns>
      public virtual System.String DisplayName
      {
         // The name comes from the satellite resources for the current UI culture, so it can
         // differ from one host locale to another.
         get { return Velroren.Ocean.Units.Resources.ExtensibleModuleDisplayName; }
      }

      /// <summary>
      /// Extensible unit module description.
      /// </summary>
      public virtual System.String Description
      {
         get {
            // The version is read from the assembly that holds ExtensibleUnitServiceModule, not
            // from this appearance class's assembly.
            string version = typeof(ExtensibleUnitServiceModule)
               .Assembly.GetName().Version.ToString();
            return string.Format(
               CultureInfo.InvariantCulture,
               Velroren.Ocean.Units.Resources.ModuleDescriptionVersion0,
               version);
         }
      }

      /// <summary>
      /// Returns the URI of extensible unit module.
      /// </summary>
      public virtual System.Uri ModuleUri
      {
         // The constructor throws UriFormatException if the resource string is not an absolute
         // URI.
         get { return new System.Uri(Resources.ModuleURI); }
      }

      /// <summary>
      ///Returns the name of the resource (image) to be displayed for this module.
      /// </summary>
      /// <returns>String  - Resource Name</returns>
      public virtual System.String ImageResourceName
      {
         get { return "OceanServiceAppearance.png"; }
      }

      #endregion
   }
}
