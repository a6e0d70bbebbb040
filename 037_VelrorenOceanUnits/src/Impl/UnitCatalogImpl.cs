using System;
using System.Runtime.InteropServices;
using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// Wraps a Velroren.Units.IUnitCatalog.
   /// </summary>
   internal partial class UnitCatalogImpl
      : IUnitCatalog
   {
      private IUnitConverterFactory converterFactory_;
      private unsafe Velroren.Units.IUnitCatalog* catalog_;

      /// <summary>
      /// The factory is stored for later converter lookups; neither argument is checked.
      /// </summary>
      public unsafe UnitCatalogImpl(Velroren.Units.IUnitCatalog* catalog, IUnitConverterFactory converterFactory)
      {
         this.converterFactory_ = converterFactory;
         this.catalog_ = catalog;
      }

      public override string ToString()
      {
         return this.Name;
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
         // The null measurement selects the three-argument overload, leaving it to work out the
         // measurement from the units.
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
   }
}
