/*
 * Holds one untyped, read-write value for the no-data case of labels.
 */
namespace Velroren.Production.Gis.Renderer
{
   public interface ILabelRendererField
   {
      object NoDataValue
      {
         get;
         set;
      }
   }
}
