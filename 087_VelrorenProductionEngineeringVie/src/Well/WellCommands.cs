using System;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Commands of the well editor.
    /// </summary>
    public static class WellCommands
    {
        static WellCommands()
        {
            Launch = new RelayCommand(OnLaunch);
            CreateNewWithTemplateAndLaunch = new RelayCommand(OnCreateNewWithTemplateAndLaunch);
            CreateNewWithoutTemplateAndLaunch = new RelayCommand(OnCreateNewWithoutTemplateAndLaunch);
            SaveAsTemplate = new RelayCommand(OnSaveAsTemplate, parameter => parameter is WellHead);
            SetEquipmentAsWellStreamOutlet = new RelayCommand(
                parameter => WellStreamHelper.SetEquipmentAsWellStreamOutlet(parameter, Status.DoNothing()),
                parameter => WellStreamHelper.CanFindWellAndCanSetWellStreamOutlet(parameter, out _, out _, out _));
            ExportWellCommand = new RelayCommand(OnExportWell, parameter => parameter is WellHead);
            ImportWellCommand = new RelayCommand(OnImportWell, parameter => parameter is WellHead);
        }

        /// <summary>
        /// Opens the well editor for the well head in the input context; a validation issue given as
        /// the parameter is then shown in the editor.
        /// </summary>
        public static ICommand Launch { get; private set; }

        /// <summary>
        /// Asks for a well template (none selected: the default well), creates the well in the
        /// model's network and opens it in the well editor. A <see cref="RelayCommandParameter"/>
        /// gets the new well as its result; with the value false the editor is not opened.
        /// </summary>
        public static ICommand CreateNewWithTemplateAndLaunch { get; private set; }

        /// <summary>Creates a default well in the model's network and opens it in the well editor.</summary>
        public static ICommand CreateNewWithoutTemplateAndLaunch { get; private set; }

        /// <summary>Saves a copy of the well head given as the parameter as a well template of its model.</summary>
        public static ICommand SaveAsTemplate { get; private set; }

        /// <summary>Makes the equipment given as the parameter the outlet of its well's stream.</summary>
        public static ICommand SetEquipmentAsWellStreamOutlet { get; private set; }

        /// <summary>Writes the well head given as the parameter, with its flow path, to a well file the user names.</summary>
        public static ICommand ExportWellCommand { get; private set; }

        /// <summary>Replaces the well head given as the parameter by the well of a well file the user picks.</summary>
        public static ICommand ImportWellCommand { get; private set; }

        private static void OnLaunch(object parameter)
        {
            var stateService = ServiceDirectory.GetService<IStateService>();
            var wellHead = stateService?.InputContext.Select(FacadeAccessor.Resolve<ModelItem>).OfType<WellHead>().FirstOrDefault();
            if (wellHead == null)
                return;
            var editor = ServiceDirectory.GetService<IViewService>().ShowActiveContextView(wellHead, null) as WellHeadViewModel;
            if (parameter is ValidationIssue issue)
                editor?.NavigateTo(issue);
        }

        private static void OnCreateNewWithTemplateAndLaunch(object parameter)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            if (model == null || presentationService == null)
                return;
            var templates = new WellTemplateManagerViewModel(model);
            var view = new WellTemplateManagerView { DataContext = templates };
            // The dialog empties the list as it closes, so the choice is kept as it is made.
            WellHead template = null;
            view.listBox.SelectionChanged += (sender, args) => template = (view.listBox.SelectedItem as WellTemplateDisplay)?.TemplateWell ?? template;
            if (!ServiceDirectory.GetService<IViewService>().ShowDialog(view, templates.Title, DialogMode.OkCancel))
                return;
            var wellId = template == null
                ? presentationService.CreateWithoutTemplate(model.DefaultNetwork)
                : presentationService.CreateFromTemplate(template);
            var wellHead = wellId == null ? null : FacadeAccessor.Resolve<WellHead>(wellId);
            var commandParameter = parameter as RelayCommandParameter;
            if (commandParameter != null)
                commandParameter.ResultValue = wellHead;
            if (!false.Equals(commandParameter?.Value))
                ShowInEditor(wellHead);
        }

        private static void OnCreateNewWithoutTemplateAndLaunch(object parameter)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            if (model == null || presentationService == null)
                return;
            var wellId = presentationService.CreateWithoutTemplate(model.DefaultNetwork);
            ShowInEditor(FacadeAccessor.Resolve<WellHead>(wellId));
        }

        private static void ShowInEditor(WellHead wellHead)
        {
            if (wellHead != null)
                ServiceDirectory.GetService<IViewService>()?.ShowActiveContextView(wellHead, null);
        }

        private static void OnSaveAsTemplate(object parameter)
        {
            var wellHead = parameter as WellHead;
            var model = wellHead?.Network?.Model;
            if (model == null)
                return;
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The reverse of a well made from a template: the copy belongs to the model, not
                // to its network, and is its own outlet.
                var template = FacadeAccessor.CreateVersion<WellHead>(wellHead, Guid.NewGuid().ToString());
                template.Name = DataHelper.GetUniqueName(wellHead.Name, model.TemplateWells.Select(w => w.Name));
                template.Network = null;
                template.Model = model;
                template.IsTemplate = true;
                template.IsBuiltinTemplate = false;
                template.WellOutletEquipment = template;
                transaction.Commit();
            }

            StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.WellTemplateSaved);
        }

        private static void OnExportWell(object parameter)
        {
            var wellHead = parameter as WellHead;
            var viewService = ServiceDirectory.GetService<IViewService>();
            if (wellHead == null || viewService == null)
                return;
            viewService.Save(CoreStrings.WorkspaceFilter, wellHead.Name, file =>
            {
                wellHead.RefreshFlowPath();
                // The exporter ends the wait cursor when it is done.
                var exportStatus = WellheadExporter.Export(wellHead, (string)file, UI.Utilities.NewWaitCursorScope());
                if (exportStatus != ExportStatus.Success)
                {
                    viewService.Error(wellHead.Name, WellheadExporter.WellExportErrorMessageMap.TryGetValue(exportStatus, out var message) ? message : exportStatus.ToString());
                }
            });
        }

        private static void OnImportWell(object parameter)
        {
            var wellHead = parameter as WellHead;
            var viewService = ServiceDirectory.GetService<IViewService>();
            var wellImportService = ServiceDirectory.GetService<IWellImportService>();
            if (wellHead == null || viewService == null || wellImportService == null)
                return;
            viewService.OpenFile(CoreStrings.WorkspaceFilter, null, file =>
            {
                var values = wellImportService.Initialize((string)file, wellHead);
                wellImportService.ImportWellSync(viewService.ViewExists(typeof(WellHeadView)), values);
            });
        }
    }
}
