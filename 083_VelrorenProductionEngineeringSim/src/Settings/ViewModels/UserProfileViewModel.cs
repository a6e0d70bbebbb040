/*
 * Wraps one user profile entry point for editing: it exposes the display name, the selection and
 * the orphaned state, and builds view models for the entry point's option and range parameters.
 * Toggling selection or changing a range parameter calls UpdateValidation. That method saves the
 * entry point to configuration and, when a model is present, marks the model's user profile object
 * as changed inside a transaction.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    public class UserProfileViewModel : ViewModel
    {
        private UserProfileEntryPoint _entryPoint;
        private readonly IPluginService _pluginService;
        private readonly Model.StandardDomain.Model _model;

        public UserProfileViewModel(UserProfileEntryPoint type, IPluginService pluginService, Model.StandardDomain.Model model)
        {
            _model = model;

            EntryPoint = type;
            _pluginService = pluginService;

            // Parameters that are neither option nor range parameters get no view model, and only
            // range parameters receive the UpdateValidation callback.
            foreach (Parameter p in EntryPoint.Parameters)
            {
                if (p is OptionParameter)
                {
                    _parameters.Add(new OptionParameterViewModel(p as OptionParameter));
                    continue;
                }

                if (p is RangeParameter)
                {
                    _parameters.Add(new RangeParameterViewModel(p as RangeParameter, UpdateValidation));
                }
            }
        }

        public List<ParameterViewModel> Parameters
        {
            get { return _parameters; }
        }

        private readonly List<ParameterViewModel> _parameters = new List<ParameterViewModel>();

        public string DisplayName
        {
            get { return EntryPoint.DisplayName; }
        }

        public bool IsSelected
        {
            get { return EntryPoint.IsSelected; }

            set
            {
                EntryPoint.IsSelected = value;
                // Every selection change saves the configuration and marks the model's user
                // profile object as changed.
                UpdateValidation(null);
            }
        }

        public bool IsReadOnly
        {
            // Orphaned entry points are read-only.
            get { return EntryPoint.IsOrphaned; }
        }

        public UserProfileEntryPoint EntryPoint
        {
            get { return _entryPoint; }
            private set { _entryPoint = value; }
        }

        /// <summary>
        /// Disposes every parameter view model, then clears the list and drops the entry point, so
        /// the object cannot be used afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var parameterViewModel in Parameters)
                {
                    parameterViewModel.Dispose();
                }

                Parameters.Clear();
                EntryPoint = null;
            }

            base.Dispose(disposing);
        }

        #region Model Validation

        /// <summary>
        /// Runs on every selection change and range parameter change; the configuration save
        /// happens even when there is no model.
        /// </summary>
        private void UpdateValidation(Parameter p)
        {
            // save changes to config file
            _pluginService.SaveConfiguredEntryPoint(EntryPoint);

            if (_model == null)
            {
                return;
            }

            using (INuTransaction tran = NuDataManager.NewTransaction())
            {
                // The model is locked before the profile object is created, so the new reference
                // can be stored on it within the same transaction.
                tran.Lock(_model);

                if (_model.UserProfileObject == null)
                {
                    var domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
                    // Created from the model's data source on the first change only.
                    _model.UserProfileObject = UserProfileAccessor.GetFacadeAccessor(domainObjectHost).Create(_model.DataSource);
                }

                tran.Lock(_model.UserProfileObject);

                // changes UserProfile object in model to tell it is dirty object so that for next simulation run PrepareForSimulation API is called.
                Random rnd = new Random();
                // A fresh random value in [0, 1) makes the setting differ from its previous value
                // in practice; the number itself is not used as data.
                _model.UserProfileObject.SettingsValue = rnd.NextDouble();
                // Commits the new value together with any profile object created above.
                tran.Commit();
            }
        }

        #endregion
    }
}
