/*
 * Links a parent and a child renderer, both stored as untyped objects.
 */
namespace Velroren.Production.Gis.Renderer
{
   public interface IGroupRenderer
   {
      object ParentRenderer
      {
         get;
         set;
      }
      object ChildRenderer
      {
         get;
         set;
      }
   }
}
