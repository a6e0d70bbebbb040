using System;
using System.Runtime.InteropServices;
using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Extensible.Impl
{
   /// <summary>
   /// This class encapsulates Velroren.Units.Extensible.IExtensibleUnitCatalog. A UnitCatalog provides a container
   /// of units from which conversions can be obtained.
   /// </summary>
   internal partial class ExtensibleUnitCatalogImpl
     : IExtensibleUnitCatalog
   {
      private unsafe Velroren.Units.Extensible.IExtensibleUnitCatalog* catalog_;
      private IUnitConverterFactory converterFactory_;

      /// <summary>
      /// Initializes a new instance of the <see cref="ExtensibleUnitCatalogImpl"/> class.
      /// </summary>
      /// <param name="catalog">The catalog.</param>
      /// <param name="converterFactory">The converter factory.</param>
      public unsafe ExtensibleUnitCatalogImpl(
         Velroren.Units.Extensible.IExtensibleUnitCatalog* catalog,
         IUnitConverterFactory converterFactory)
      {
         // Both values are stored unchecked; a null converterFactory surfaces only when a
         // converter is requested.
         this.catalog_ = catalog;
         this.converterFactory_ = converterFactory;
      }

      /// <summary>
      /// Returns a Velroren.Ocean.Units.IUnitConverter between Velroren.Ocean.Units.IUnits if such a conversion exists within the catalog.
      /// </summary>
      /// <param name="from">The Velroren.Ocean.Units.IUnit to convert from.</param>
      /// <param name="to">The Velroren.Ocean.Units.IUnit to convert to.</param>
      /// <remarks>This method is undefined if the Velroren.Ocean.Units.IUnits do not bellong to same Velroren.Ocean.Units.IUnitSystem. 
      ///or the Velroren.Ocean.Units.IUnitMeasurement(Dimensions) do not match.
      ///</remarks>
      public virtual IUnitConverter GetConverter(IUnit from, IUnit to)
      {
         // The null cast picks the overload that takes a measurement and passes none, leaving that
         // overload to work out the conversion from the two units alone.
         return this.GetConverter((IUnitMeasurement)null, from, to);
      }

      /// <summary>
      /// Returns whether this object Equals another
      /// </summary>
      /// <remarks>Object.Equals</remarks>
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Equals(object obj)
      {
         IUnitCatalog comparedUnitCatalog = obj as IUnitCatalog;

         if (comparedUnitCatalog != null)
            return this.Name.Equals(comparedUnitCatalog.Name);
         return false;
      }
   } // class
}
