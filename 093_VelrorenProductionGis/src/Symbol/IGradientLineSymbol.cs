/*
 * Holds one replaceable ColorGradient from the renderer namespace.
 */
namespace Velroren.Production.Gis.Symbol
{
   using Renderer;
   public interface IGradientLineSymbol
   {
      ColorGradient Gradient
      {
         get;
         set;
      }
   }
}
