/*
 * Manages an indexed symbol list through add, remove, lookup by index and a read-only count.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Symbol;

   public interface ISymbolsRenderer
   {
      void AddSymbol(ISymbol symbol);
      void RemoveSymbol(ISymbol symbol);
      ISymbol GetSymbol(int index);
      int SymbolCount
      {
         get;
      }
   }
}
