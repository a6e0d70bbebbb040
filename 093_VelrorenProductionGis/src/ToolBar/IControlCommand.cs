namespace Velroren.Production.Gis.ToolBar
{
   /// <summary>
   /// The functional interface. Clean of UI information.
   /// </summary>
   public interface IControlCommand
   {
      /// <summary>
      /// Free-form tag that identifies the command.
      /// </summary>
      string Tag
      {
         get;
         set;
      }
   }
}
