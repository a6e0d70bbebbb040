/*
 * Internal contract joining field and symbol lists with one symbol, plus a size field and a size
 * mode.
 */
namespace Velroren.Production.Gis.Renderer
{
   using Data;
   using Symbol;

   internal interface IChartRenderer : IFieldsRenderer, ISymbolsRenderer, IBasicRenderer
   {
      IField SizeField
      {
         get;
         set;
      }
      SizeModeType SizeMode
      {
         get;
         set;
      }
   }
}
