/*
 * Joins IMapParts and IToc and selects a layer passed as an untyped object.
 */
namespace Velroren.Production.Gis.Toc
{
   public interface ITocPart : IMapParts, IToc
   {
      void SelectLayer(object layer);
   }
}
