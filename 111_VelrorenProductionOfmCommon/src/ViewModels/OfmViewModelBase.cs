// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// Base of the view models over an OfmType model. A change of the model reads it again through
    /// PopulateModelToViewModel; a change of a view model property runs the translation registered
    /// under its name in PopulateVmToModelTranslationDictionary, which writes the model. With
    /// initialize the two run at construction; else the translations are registered at the first
    /// property change, and the model is read at its first change.
    /// </summary>
    public abstract class OfmViewModelBase : ViewModelBase, IOfmViewModel
    {
        protected OfmType _ofmModel;

        /// <summary>
        /// Writes of view model properties back to the model, keyed by property name.
        /// </summary>
        protected readonly Dictionary<string, Action> vmToModelTranslationDictionary = new Dictionary<string, Action>();

        private bool translationsRegistered;

        /// <summary>
        /// For view models that keep their model themselves.
        /// </summary>
        protected OfmViewModelBase() : this(null)
        {
        }

        protected OfmViewModelBase(OfmType model, bool initialize = false)
        {
            _ofmModel = model;
            DataPropertyNames = new List<string>();
            if (model != null)
            {
                model.PropertyChanged += ModelOnPropertyChanged;
            }

            if (initialize)
            {
                PopulateModelToViewModel();
                RegisterTranslations();
            }
        }

        public OfmType OfmModel => _ofmModel;

        /// <summary>
        /// The view model properties that hold data (a change of one is forwarded by the lists).
        /// </summary>
        public List<string> DataPropertyNames { get; protected set; }

        public bool IsDisposed { get; protected set; }

        protected virtual void PopulateModelToViewModel()
        {
        }

        protected virtual void PopulateVmToModelTranslationDictionary()
        {
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            RegisterTranslations();
            Action translation;
            if (propertyName != null && vmToModelTranslationDictionary.TryGetValue(propertyName, out translation))
            {
                translation();
            }

            base.OnPropertyChanged(propertyName);
        }

        public virtual void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            if (_ofmModel != null)
            {
                _ofmModel.PropertyChanged -= ModelOnPropertyChanged;
            }
        }

        private void RegisterTranslations()
        {
            if (translationsRegistered)
            {
                return;
            }

            translationsRegistered = true;
            PopulateVmToModelTranslationDictionary();
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PopulateModelToViewModel();
        }
    }
}
