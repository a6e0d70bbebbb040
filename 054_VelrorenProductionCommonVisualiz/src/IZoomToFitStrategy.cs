/*
 * Parameterless zoom-to-fit action that returns nothing.
 */
namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IZoomToFitStrategy
   {
      void ZoomToFit();
   }
}
