/*
 * Declares the one symbol a renderer uses, readable and replaceable.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Symbol;
   public interface IBasicRenderer
   {
      ISymbol Symbol
      {
         get;
         set;
      }
   }
}
