/*
 * Manages an indexed field list through add, remove, lookup by index and a count.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   public interface IFieldsRenderer
   {
      void AddField(IField field);
      void RemoveField(IField field);
      IField GetField(int index);
      int FieldCount
      {
         get;
      }
   }
}
