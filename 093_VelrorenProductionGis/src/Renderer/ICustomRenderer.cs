/*
 * Pairs a RendererDrawCallBack delegate with an untyped custom property, both read-write.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;

   public interface ICustomRenderer
   {
      object CustomProperty
      {
         get;
         set;
      }
      RendererDrawCallBack DrawCallBack
      {
         get;
         set;
      }
   }
}
