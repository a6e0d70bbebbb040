/*
 * Maps values to symbols, with a default symbol as a fallback. It also exposes the stored values
 * and a count, and raises property change notifications.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Symbol;
   using System.Collections;
   using Data;
   using System.ComponentModel;
   public interface IUniqueRenderer : IBasicRenderer, INotifyPropertyChanged
   {
      int Count
      {
         get;
      }
      /// <summary>
      /// Typed as the concrete Field class, not IField.
      /// </summary>
      Field Field0
      {
         get;
         set;
      }
      object DefaultSymbol
      {
         get;
         set;
      }
      void AddSymbol(object value, object symbol);
      object GetSymbol(object value);
      ArrayList GetValues();
      bool HasVariableSymbols();
   }
}
