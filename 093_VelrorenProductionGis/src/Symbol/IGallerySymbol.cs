/*
 * Gallery entry metadata: a name, a category and an untyped custom object, all read-write.
 */
namespace Velroren.Production.Gis.Symbol
{
   public interface IGallerySymbol
   {
      string Name
      {
         get;
         set;
      }
      string Category
      {
         get;
         set;
      }
      object Custom
      {
         get;
         set;
      }
   }
}
