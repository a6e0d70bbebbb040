/*
 * Combines the label, symbol, single-field and no-data contracts with change notification, and
 * adds a preferred line placement.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   using System.ComponentModel;

   public interface ILineLabelRenderer : IBasicLabelRenderer, IBasicRenderer, ILabelProperties, IRendererField, ILabelRendererField, INotifyPropertyChanged
   {
      LinePlacement LinePlacementPriority
      {
         get;
         set;
      }
   }
}
