/*
 * Holds integer x and y offsets, both read-write.
 */
namespace Velroren.Production.Gis.Symbol
{
   public interface IPointSymbol2
   {
      int xoffset
      {
         get;
         set;
      }
      int yoffset
      {
         get;
         set;
      }
   }
}
