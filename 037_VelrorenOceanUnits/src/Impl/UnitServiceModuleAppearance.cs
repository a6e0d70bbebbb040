using System;
using Velroren.Ocean.Core;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// This class implements IModuleAppearance for the Unit module.
   /// </summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public class UnitServiceModuleAppearance : IModuleAppearance
   {
      #region IModuleAppearance Members

      /// <summary>
      /// Returns the display name of Unit Module - the title of its assembly.
      /// </summary>
      /// <returns>Display Name</returns>
      public virtual System.String DisplayName
      {
         // This throws IndexOutOfRangeException if the assembly has no AssemblyTitleAttribute,
         // because element [0] is read without a check.
         get { return (typeof(UnitServiceModule).Assembly.
                  GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute).Title; }
      }

      /// <summary>
      /// Property that gets Module Description
      /// </summary>
      public virtual System.String Description
      {
         get
         {
            // All parts of the description come from the UnitServiceModule assembly, so it matches
            // that module's metadata.
            Assembly primary = typeof(UnitServiceModule).Assembly;
            // Each attribute lookup indexes [0], so the company, product and title attributes must
            // all be present or the getter throws.
            AssemblyCompanyAttribute company = primary
                            .GetCustomAttributes(
                                    typeof(AssemblyCompanyAttribute)
                                       , false
                                     )[0]
                       as AssemblyCompanyAttribute;
            AssemblyProductAttribute product = primary
                             .GetCustomAttributes(
                                    typeof(AssemblyProductAttribute)
                                       , false
                                     )[0]
                         as AssemblyProductAttribute;
            AssemblyTitleAttribute title = primary
                          .GetCustomAttributes(
                                    typeof(AssemblyTitleAttribute)
                                       , false
                                     )[0]
                       as AssemblyTitleAttribute;

            return string.Format(CultureInfo.InvariantCulture
                                 , "{0} {1} {2} {3}",
                                    company.Company,
                                    product.Product,
                                    title.Title,
                                    primary.GetName().Version.ToString());
         }
      }

      /// <summary>
      /// Returns the URI of Unit Module.
      /// </summary>
      public virtual System.Uri ModuleUri
      {
         // The constructor throws UriFormatException if the resource is not an absolute URI.
         get { return new System.Uri(Resources.ModuleURI); }
      }

      /// <summary>
      ///Property to return Resource name for our module
      /// </summary>
      /// <returns>String  - Resource Name</returns>
      public virtual System.String ImageResourceName
      {
         // This must match the name of an image resource the host can resolve.
         get { return "OceanServiceAppearance.png"; }
      }
      #endregion
   }
}
