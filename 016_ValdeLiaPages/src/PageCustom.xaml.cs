/*
 * Collects the installer features chosen by three check boxes and hands them to the bootstrapper
 * engine. Each Checked handler stores a fixed comma-joined feature string in its own field, and
 * the sample-workspace and OFM-plus Unchecked handlers reset theirs to empty. The command button
 * joins the three fields into the engine's AddLocal string variable, logs, and shows the
 * path-selection page. The retry button goes back to the setup-type page. Loading sets the shared
 * button captions and allows the window to close.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ValdeLia.Pages
{
    public partial class PageCustom : UserControl, IPage
    {
        /// <summary>
        /// These fields stay null until their check box event runs; C# string concatenation treats
        /// null as empty, so an untouched box adds nothing to the joined list.
        /// </summary>
        private String SampleWorkspacesFeatures;
        private String OFMPlusFeatures;
        private String OFM2015Features;
        #region IPage Implementation
        #region IPage Members

        public string PageTitle
        {
            get; 
            set;
        }

        public BundleWindow MainWindow
        {
            get;
            set;
        }

        #endregion
        #endregion
        
        public PageCustom()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageCustom_Loaded);
        }

        /// <summary>
        /// Runs on every Loaded event, so the captions and canClose are set again each time the
        /// window shows this page.
        /// </summary>
        private void PageCustom_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("Next");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageSetupType);
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // The OFM 2015 list has no leading comma while the other two do, so it must come first
            // to yield a clean comma-separated list. When the OFM 2015 list is empty, the leading
            // comma of the next list is trimmed.
            String myFeat = (OFM2015Features + SampleWorkspacesFeatures + OFMPlusFeatures).TrimStart(',');
            
            // Example: with only the OFM-plus box checked, null + null +
            // ",OFMPlus_Workstation,OFMPlus_Normal" is trimmed above to
            // "OFMPlus_Workstation,OFMPlus_Normal" and stored here.
            MainWindow.Main.engine.StringVariables["AddLocal"] = myFeat;
            MainWindow.ShowPage(MainWindow.pageSelectPath);
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Select OFM Features. Click 'Next'.");
            return true;
        }

        /****************************************************
         * Checked event handers
         * ************************************************/
        public void chkSampleWorkspaces_Checked(object sender, RoutedEventArgs e)
        {
            SampleWorkspacesFeatures = ",DemoWorkspaceFeature,SampleWorkspaces,TwoKeyedDemoDatabaseFeature,ThreeKeyedDemoDatabaseFeature,CPSFileSampleFeature,IllustrativeDatabasesFeature,CrossSectionsFeature,ForecastScheduleExampleFeature,MultiplyByFactorFeature,NormalizationFeature,StackedGraphsFeature,WellDeliverabilityAnalysisFeature,DusonGasFieldSampleFeature,MultipleProjectSampleFeature,PIDwightsSampleFilesFeature,UserFunctionSampleFeature,PDSExampleFeature,PilotWaterfloodSampleFeature,ProvoTrainingDatasetFeature";
        }

        public void chkSampleWorkspaces_Unchecked(object sender, RoutedEventArgs e)
        {
            SampleWorkspacesFeatures = "";
        }

        public void chkOFMPlus_Unchecked(object sender, RoutedEventArgs e)
        {
            OFMPlusFeatures = "";
        }

        public void chkOFMPlus_Checked(object sender, RoutedEventArgs e)
        {
            OFMPlusFeatures = ",OFMPlus_Workstation,OFMPlus_Normal";
        }

        public void chkOFM2015_Checked(object sender, RoutedEventArgs e)
        {
            OFM2015Features = "RootComponentsFeature,ProductFeature,BorrowOFMLicenseFeature,OFMLanguageFeature,HelpFeature,RequiredSymbolsFeature,TemplateCatalogFeature,TemplateGalleryFeature,TemplateWorkspacesFeature,SharedDLLs";
        }

        public void chkOFM2015_Unchecked(object sender, RoutedEventArgs e)
        {
        }
    }
}
