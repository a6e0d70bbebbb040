namespace Velroren.Production.Common.Visualization.Integration.Properties
{
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
   internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
   {
      #region Methods

      public static Settings Default
      {
         get
         {
            return defaultInstance;
         }
      }

      #endregion

      #region Methods

      public Settings()
      {
      }

      #endregion

      #region Data

      private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

      #endregion
   }
}
