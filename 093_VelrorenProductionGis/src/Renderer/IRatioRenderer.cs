/*
 * Adds integer minimum and maximum sizes and double minimum and maximum values to the basic
 * renderer contract.
 */
namespace Velroren.Production.Gis.Renderer
{
   public interface IRatioRenderer : IBasicRenderer
   {
      int Minsize
      {
         get;
         set;
      }
      int Maxsize
      {
         get;
         set;
      }
      double Minvalue
      {
         get;
         set;
      }
      double Maxvalue
      {
         get;
         set;
      }
   }
}
