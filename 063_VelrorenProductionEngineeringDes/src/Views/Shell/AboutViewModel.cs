/*
 * Backs an About screen: it exposes version, platform and kit-expiry text for display and builds a
 * list of support items with attached commands. Services come either from the main constructor or,
 * through the parameterless constructor, from ServiceDirectory. Four support items run commands
 * from the PIPESIM commands service. The fifth creates a report on a background task: SendReport
 * stores and exports the current workspace through the archive service. It then hands the export
 * result and the Summary text to the view service's WriteEmail.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    internal class AboutViewModel : ViewModel
    {
        private readonly IViewService viewService;
        private readonly IArchiveService archiveService;
        private readonly IPipesimCommandsService commandService;

        private List<SupportItemViewModel> supportItems;


        /// <summary>
        /// Resolves all three services from ServiceDirectory; if any lookup yields null, the main
        /// constructor throws ArgumentNullException.
        /// </summary>
        public AboutViewModel() :
            this(ServiceDirectory.GetService<IViewService>(),
                    ServiceDirectory.GetService<IArchiveService>(),
                    ServiceDirectory.GetService<IPipesimCommandsService>())
        {
        }



        /// <summary>
        /// Main constructor.
        /// </summary>
        /// <param name="viewService">View management service.</param>
        /// <param name="commandService">PIPESIM commands service.</param>
        /// <param name="archiveService">Archive service</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="viewService"/> is <c>null</c> or <paramref name="archiveService"/> is <c>null</c> or <paramref name="commandService"/> is <c>null</c>.
        /// </exception>
        public AboutViewModel(IViewService viewService, IArchiveService archiveService, IPipesimCommandsService commandService)
        {
            // All checks run before any field is set, so a failed check leaves no half-initialised
            // instance.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }
            if (archiveService == null)
            {
                throw new ArgumentNullException("archiveService");
            }
            if (commandService == null)
            {
                throw new ArgumentNullException("commandService");
            }

            this.viewService = viewService;
            this.archiveService = archiveService;
            this.commandService = commandService;

            // Must come after the commandService field is assigned, because InitSupportItems reads
            // that field to bind four of the five item commands.
            InitSupportItems();

            this.commandService = commandService;
        }


        public override string Title
        {
            get
            {
                return CoreStrings.About;
            }
        }

        public string ProductVersion
        {
            get
            {
                return BuildInfo.ProductionVersion;
            }
        }

        public string ProductFullVersion
        {
            get
            {
                return BuildInfo.ProductFullVersion;
            }
        }

        public string BuildPlatform
        {
            get
            {
                // IntPtr.Size is the pointer size in bytes, so 8 in a 64-bit process gives "64"
                // and 4 in a 32-bit process gives "32", followed by the configured postfix;
                // invariant culture keeps the digits unlocalised.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}", IntPtr.Size * 8, CoreStrings.AboutPlatformConfigurationPostFix);
            }
        }

        public DateTime KitExpirationDate
        {
            get
            {
                return App.ExpiryDate;
            }
        }

        public string Summary
        {
            get
            {
                // Rebuilt on every get, so it reflects current build info and expiry; each
                // AppendLine ends its line with Environment.NewLine.
                StringBuilder b = new StringBuilder();

                b.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", CoreStrings.AboutVersion, ProductFullVersion));
                b.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", CoreStrings.AboutPlatform, BuildPlatform));
                // Build date and build number lines are added only when this feature is available.
                if (FeatureAccessManager.FeatureAvailable("PIP_PIPESIM_PRODUCT_RESTRICTED"))
                {
                    // With no local build date, the line still appears but ends after the colon
                    // with empty text.
                    string buildDateString = BuildInfo.BuildDateLocal.HasValue ? BuildInfo.BuildDateLocal.Value.ToLongDateString() + " " + BuildInfo.BuildDateLocal.Value.ToLongTimeString() : string.Empty;
                    b.AppendLine("SAT/UAT Version Build Date: " + buildDateString);
                    b.AppendLine("SAT/UAT Version Build Number: " + BuildInfo.BuildNumber);
                }

                // DateTime.MaxValue is treated as "no expiry", and then no expiry line is written;
                // otherwise a blank line separates the date from the version block.
                if (KitExpirationDate != DateTime.MaxValue)
                {
                    b.AppendLine();
                    b.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", CoreStrings.ExpirationDate, KitExpirationDate.ToLongDateString()));
                }

                return b.ToString();
            }
        }

        public List<SupportItemViewModel> SupportItems
        {
            get { return supportItems; }
            private set { supportItems = value; }
        }

        private void InitSupportItems()
        {
            // Built once, from the constructor; the first tooltip therefore captures
            // ProductVersion at construction time. Only the last item uses a local RelayCommand
            // rather than a service command.
            SupportItems = new List<SupportItemViewModel>
            {
                RegisterContent(new SupportItemViewModel(
                    CoreStrings.AboutProductHelp,
                    ImageKey.Help,
                    string.Format(CultureInfo.CurrentCulture, "{0}: {1}", CoreStrings.AboutProductHelp_Tooltip, ProductVersion),
                    commandService.Help)),
                RegisterContent(new SupportItemViewModel(
                    CoreStrings.AboutSupportPortal,
                    ImageKey.HelpWeb,
                    CoreStrings.AboutSupportPortal_Tooltip,
                    commandService.HelpWeb)),
                RegisterContent(new SupportItemViewModel(
                    CoreStrings.AboutPIPESIMPage,
                    ImageKey.ContactUs,
                    CoreStrings.AboutPIPESIMPage_Tooltip,
                    commandService.HelpPIPESIMWeb)),
                RegisterContent(new SupportItemViewModel(
                    CoreStrings.AboutCaseStudies,
                    ImageKey.CaseStudies,
                    CoreStrings.AboutCaseStudies_Tooltip,
                    commandService.HelpCaseStudies)),
                RegisterContent(new SupportItemViewModel(
                    CoreStrings.AboutSend,
                    ImageKey.Send,
                    CoreStrings.AboutSend_Tooltip,
                    new RelayCommand(CreateReport)))
            };
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        private void CreateReport(object _)
        {
            // Moves workspace storing, exporting and the e-mail call off the calling thread; the
            // returned task is not kept.
            Task.Factory.StartNew(SendReport);
        }

        private void SendReport()
        {
            string workspace = CreateWorkspaceFile();

            // Subject is the product name plus full version, and the body is Summary. The
            // attachment argument is whatever CreateWorkspaceFile returned, which is null when no
            // workspace is open.
            viewService.WriteEmail(TreeConstants.SupportEmail, CoreStrings.ProductName + " " + ProductFullVersion, Summary, workspace, new DispatcherWrapper(CurrentDispatcher));
        }

        private string CreateWorkspaceFile()
        {
            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
            // With no current workspace nothing is stored or exported, and SendReport receives
            // null.
            if (workspace == null)
            {
                return null;
            }

            // The workspace is stored before Export is called, so the export follows the Store
            // call.
            workspace.Store();

            // The export name comes from the WorkspaceExtension format with NewWorkspace as its
            // argument; no format provider is given, so the current culture applies.
            return archiveService.Export(string.Format(CoreStrings.WorkspaceExtension, CoreStrings.NewWorkspace));
        }
    }
}
