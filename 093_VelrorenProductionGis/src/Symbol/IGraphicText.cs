/*
 * Pairs a text string with its text symbol.
 */
namespace Velroren.Production.Gis.Symbol
{
   public interface IGraphicText
   {
      ITextSymbol Symbol
      {
         get;
         set;
      }
      string Text
      {
         get;
         set;
      }
   }
}
