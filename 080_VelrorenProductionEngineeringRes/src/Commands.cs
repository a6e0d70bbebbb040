/*
 * Holds the three results-display commands (annotations, flow directions and hide-all) as static
 * ICommand instances, which the ribbon binds to. Each command handler writes a boolean option into
 * the current workspace model through SaveDisplaySettings. The handlers then raise a state-changed
 * event keyed by one of two topic strings. The same strings are read back by OnCanHideResults, and
 * ResultsModule compares incoming event keys against identical literals, so the stored options and
 * the ribbon check marks stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results
{
    internal static class Commands
    {
        #region Constructor

        // Construct the instances
        static Commands()
        {
            // The two show/hide commands are built with an execute delegate only. HideResults also
            // gets OnCanHideResults, so its enabled state follows the stored options.
            ShowHideResultsAnnotations = new RelayCommand(
                    (parameter) => OnShowHideResultsAnnotations(parameter)
                    );

            ShowHideResultsFlowDirections = new RelayCommand(
                    (parameter) => OnShowHideResultsFlowDirections(parameter)
                    );

            HideResults = new RelayCommand(
                (parameter) => OnHideResults(parameter), (parameter) => OnCanHideResults(parameter)
             );

        }
        #endregion

        #region Properties

        public static ICommand ShowHideResultsAnnotations { get; private set; }
        public static ICommand ShowHideResultsFlowDirections { get; private set; }
        public static ICommand HideResults { get; private set; }


        #endregion

        #region Methods

        /// <summary>
        /// Hide is enabled when either results option is stored as true. A missing option counts as
        /// false, and no current model disables it.
        /// </summary>
        private static bool OnCanHideResults(object parameter)
        {
            Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            if (model != null)
            {
                bool resultsFlowDirections = model.GetBoolOption(Commands.ResultsFlowDirectionsKey) ?? false;
                bool resultsAnnotations = model.GetBoolOption(Commands.ResultsAnnotationsKey) ?? false;

                return resultsFlowDirections || resultsAnnotations;
            }
            return false;
        }

        /// <summary>
        /// Both options are saved as false before either event is raised, so listeners reading the
        /// model see the cleared values. The bool false payload lets ResultsModule uncheck both
        /// ribbon controls.
        /// </summary>
        private static void OnHideResults(object parameter)
        {
            Commands.SaveDisplaySettings(ResultsAnnotationsKey, false);
            Commands.SaveDisplaySettings(ResultsFlowDirectionsKey, false);

            IStateService stateService = ServiceDirectory.GetService<IStateService>();
                stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsAnnotationsKey, false, null));
                stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsFlowDirectionsKey, false, null));
        }

        /// <summary>
        /// Handles three parameter shapes. A bool is the master annotations toggle. An
        /// AnnotationType acts only for None, clearing every enum member's option. A KeyValuePair
        /// sets the option named by its key.
        /// </summary>
        private static void OnShowHideResultsAnnotations(object parameter)
        {
            IStateService stateService = ServiceDirectory.GetService<IStateService>();
            if (parameter is bool)
            {
               
                bool value = (bool)parameter;
                SaveDisplaySettings(ResultsAnnotationsKey, value);
                if (stateService != null)
                    stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsAnnotationsKey, value, null));

            }
            else if (parameter is AnnotationType)
            {
                AnnotationType annotationType = (AnnotationType)parameter;
                if (annotationType == AnnotationType.None)
                {
                    // The loop includes None itself, so an option keyed by the None name is also
                    // written as false. The event that follows carries the enum value instead of a
                    // bool, so ResultsModule's bool checks skip it.
                    foreach (AnnotationType enumItem in Enum.GetValues(typeof(Common.Primitives.AnnotationType)))
                    {
                        SaveDisplaySettings(enumItem, false);
                    }
                    if (stateService != null)
                        stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsAnnotationsKey, annotationType, null));
                }
            }
            else if (parameter is KeyValuePair<string, object>)
            {
                KeyValuePair<string, object> collectionItem = (KeyValuePair<string, object>)parameter;
                bool checkBoxValue;
                // The value is matched by its text. For example, a boxed true gives "True", which
                // parses to true, while a value whose text is not a boolean saves nothing and
                // raises no event.
                if (bool.TryParse(collectionItem.Value.ToString(), out checkBoxValue))
                {
                    SaveDisplaySettings(collectionItem.Key, checkBoxValue);
                    if (stateService != null)
                        stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsAnnotationsKey, collectionItem, null));
                }
            }
        }

        private static void OnShowHideResultsFlowDirections(object parameter)
        {
            IStateService stateService = ServiceDirectory.GetService<IStateService>();
            if (parameter is bool)
            {

                bool value = (bool)parameter;
                SaveDisplaySettings(ResultsFlowDirectionsKey, value);

                //Notify to the service that has been changed
                if (stateService != null)
                    stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Commands.ResultsFlowDirectionsKey, value, null));
            }
        }

        /// <summary>
        /// The key is parameter.ToString(), so an AnnotationType is stored under its enum member
        /// name. ResultsModule.UpdateRibbonState reads it back the same way.
        /// </summary>
        private static void SaveDisplaySettings(object parameter, bool val)
        {
            string key = parameter.ToString();
            Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            if (model != null)
            {
                bool? checkBoxValue = model.GetBoolOption(key);
                // The model is written only when the option is absent or differs, so repeating the
                // same value leaves the model untouched.
                if (checkBoxValue == null || checkBoxValue != val)
                    model.SetBoolOption(key, val);
            }
        }

        private const String ResultsAnnotationsKey = "topic://ResultsAnnotations";
        private const String ResultsFlowDirectionsKey = "topic://ResultsFlowDirections";

        #endregion


    }
}
