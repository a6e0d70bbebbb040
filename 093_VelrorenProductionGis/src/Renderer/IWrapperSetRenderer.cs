/*
 * Holds one flag about redrawing when the extent count changes.
 */
namespace Velroren.Production.Gis.Renderer
{
   public interface IWrapperSetRenderer
   {
      bool ExtentCountChangedRedraw
      {
         get;
         set;
      }
   }
}
