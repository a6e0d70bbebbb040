/*
 * Internal pair of legend settings: an entry count and a size-in-label flag.
 */
namespace Velroren.Production.Gis.Renderer
{
   internal interface IRatioLegend
   {
      int LegendCount
      {
         get;
         set;
      }
      bool LegendSizeInLabel
      {
         get;
         set;
      }
   }
}
