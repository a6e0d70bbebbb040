/*
 * Holds one replaceable data field for a renderer.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   public interface IRendererField
   {
      IField Field
      {
         get;
         set;
      }
   }
}
