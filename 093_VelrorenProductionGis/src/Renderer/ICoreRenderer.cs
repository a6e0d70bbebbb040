/*
 * Holds a single read-write flag for whether the core renderer is used.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   using Shape;

   public interface ICoreRenderer
   {
      bool UseCoreRenderer
      {
         get;
         set;
      }
   }
}
