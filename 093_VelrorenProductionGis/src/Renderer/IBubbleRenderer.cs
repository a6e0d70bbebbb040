/*
 * Extends the ratio renderer contract with a replaceable field used for sizing.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   public interface IBubbleRenderer : IRatioRenderer, IBasicRenderer
   {
      IField SizeField
      {
         get;
         set;
      }
   }
}
