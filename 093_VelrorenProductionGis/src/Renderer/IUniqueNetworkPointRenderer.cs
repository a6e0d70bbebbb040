/*
 * Extends the unique-value renderer with a rotation type that is stored and looked up for each
 * value.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   using System.ComponentModel;
   public interface IUniqueNetworkPointRenderer : IUniqueRenderer, IBasicRenderer, INotifyPropertyChanged
   {
      void AddRotationType(object value, RotationType type);
      RotationType GetRotationType(object value);
   }
}
