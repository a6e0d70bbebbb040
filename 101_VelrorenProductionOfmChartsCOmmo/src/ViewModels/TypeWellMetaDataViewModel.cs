/*
 * Exposes type-well metadata as editable property view models, one each for version, phase, PType,
 * category, normalization and eight comment fields, each seeded from the model at construction.
 * Every property view model is subscribed to one shared handler. When an instance's Value changes,
 * the handler writes it into the matching model field, chosen by the instance's Name string.
 * Replacing a property view model through its setter moves the subscription to the new instance,
 * and most setters also copy its value into the model. Title and creation date map straight onto
 * model fields, while the creator getter reports the current user name.
 */
using Velroren.Production.Ofm.Charts.Common.Model;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellMetaDataViewModel : ViewModelBase
    {
        /// <summary>
        /// The metadata being edited; the handler and the property setters write into it.
        /// </summary>
        private readonly TypeWellMetaData _model;

        #region Private Members

        /// <summary>
        /// One property view model per editable field. Each one's Name string is the key the shared
        /// handler switches on, so it must match a case label there.
        /// </summary>
        private TypeWellPropertyViewModel _version;
        private TypeWellPropertyViewModel _phase;
        private TypeWellPropertyViewModel _normalization;
        private TypeWellPropertyViewModel _pType;
        private TypeWellPropertyViewModel _category;
        private TypeWellPropertyViewModel _typeWellComments1;
        private TypeWellPropertyViewModel _typeWellComments2;
        private TypeWellPropertyViewModel _typeWellComments3;
        private TypeWellPropertyViewModel _typeWellComments4;
        private TypeWellPropertyViewModel _typeWellComments5;
        private TypeWellPropertyViewModel _typeWellComments6;
        private TypeWellPropertyViewModel _typeWellComments7;
        private TypeWellPropertyViewModel _typeWellComments8;

        #endregion

        #region Constructor
        /// <summary>
        /// Initialize reads model.TypeWellIdentifier, so both the model and its identifier must be
        /// non-null.
        /// </summary>
        public TypeWellMetaDataViewModel(TypeWellMetaData model)
        {
            this._model = model;
            this.Initialize();
        }

        /// <summary>
        /// Starts from a freshly constructed metadata object, so the initial values are whatever
        /// its constructor sets.
        /// </summary>
        public TypeWellMetaDataViewModel()
        {
            this._model = new TypeWellMetaData();
            this.Initialize();
        }

        /// <summary>
        /// Builds every property view model from the current model values and then subscribes it to
        /// TypeWellPropertyChanged. Each Value is set in the initializer before the subscription
        /// exists, so seeding never writes back into the model.
        /// </summary>
        private void Initialize()
        {
            // Version, Category and Normalization use the option subclass with IsReadOnly false.
            // Phase and PType below are plain view models marked read-only, yet their Value
            // changes still reach the model through the handler.
            _version = new TypeWellPropertyOptionViewModel("Version")
            {
                Title = "Version",
                MaximumLength = 50,
                Required = true,
                Value = this._model.TypeWellIdentifier.Version,
                IsReadOnly = false,
                IsOptionList = true
            };

            _version.PropertyChanged += TypeWellPropertyChanged;

            _phase = new TypeWellPropertyViewModel("Phase")
            {
                Title = "Phase",
                MaximumLength = 50,
                Required = true,
                Value = this._model.TypeWellIdentifier.Phase,
                IsReadOnly = true,
                IsOptionList = true
            };

            _phase.PropertyChanged += TypeWellPropertyChanged;

            // PType allows 20 characters, where the other fields allow 50.
            _pType = new TypeWellPropertyViewModel("PType")
            {
                Title = "PType",
                MaximumLength = 20,
                Required = true,
                Value = this._model.TypeWellIdentifier.PType,
                IsReadOnly = true,
                IsOptionList = true
            };

            _pType.PropertyChanged += TypeWellPropertyChanged;

            _category = new TypeWellPropertyOptionViewModel("Category")
            {
                Title = "Category",
                MaximumLength = 50,
                Required = true,
                Value = this._model.Category,
                IsReadOnly = false,
                IsOptionList = true
            };

            _category.PropertyChanged += TypeWellPropertyChanged;

            // Name and Title both keep the spelling Normalizaton, and so does the handler's case
            // label. Changing one spelling without the other stops normalization edits from
            // reaching the model.
            _normalization = new TypeWellPropertyOptionViewModel("Normalizaton")
            {
                Title = "Normalizaton",
                MaximumLength = 50,
                Required = true,
                Value = this._model.Normalization,
                IsReadOnly = false,
                IsOptionList = true
            };

            _normalization.PropertyChanged += TypeWellPropertyChanged;

            // Comment titles come from a display-name lookup keyed by the field name. Comments are
            // not required, and Comments1 to Comments4 are plain view models with IsOptionList
            // left at its default.
            _typeWellComments1 = new TypeWellPropertyViewModel("Comments1")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments1"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments1,

            };
            _typeWellComments1.PropertyChanged += TypeWellPropertyChanged;

            _typeWellComments2 = new TypeWellPropertyViewModel("Comments2")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments2"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments2,

            };
            _typeWellComments2.PropertyChanged += TypeWellPropertyChanged;


            _typeWellComments3 = new TypeWellPropertyViewModel("Comments3")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments3"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments3,

            };
            _typeWellComments3.PropertyChanged += TypeWellPropertyChanged;

            _typeWellComments4 = new TypeWellPropertyViewModel("Comments4")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments4"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments4,

            };
            _typeWellComments4.PropertyChanged += TypeWellPropertyChanged;

            // Comments5 to Comments8 use the option subclass with IsOptionList set.
            _typeWellComments5 = new TypeWellPropertyOptionViewModel("Comments5")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments5"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments5,
                IsOptionList = true
            };
            _typeWellComments5.PropertyChanged += TypeWellPropertyChanged;

            _typeWellComments6 = new TypeWellPropertyOptionViewModel("Comments6")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments6"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments6,
                IsOptionList = true
            };
            _typeWellComments6.PropertyChanged += TypeWellPropertyChanged;

            _typeWellComments7 = new TypeWellPropertyOptionViewModel("Comments7")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments7"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments7,
                IsOptionList = true
            };
            _typeWellComments7.PropertyChanged += TypeWellPropertyChanged;

            _typeWellComments8 = new TypeWellPropertyOptionViewModel("Comments8")
            {
                Title = PluginManagerFacade.GetTypeWellCommentDisplayName("Comments8"),
                MaximumLength = 50,
                Required = false,
                Value = this._model.TypeWellComments8,
                IsOptionList = true
            };
            _typeWellComments8.PropertyChanged += TypeWellPropertyChanged;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// After construction, this is the only path by which edits made in a property view model
        /// reach the model.
        /// </summary>
        private void TypeWellPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications for any property other than Value are ignored.
            if (e.PropertyName == "Value")
            {
                var valueChangedObject = sender as TypeWellPropertyViewModel;
                // Senders that are not TypeWellPropertyViewModel instances are ignored.
                if (valueChangedObject == null) return;

                // A Name with no matching case, for example an instance given a different Name, is
                // dropped without error.
                switch (valueChangedObject.Name)
                {
                    case "Version":
                        this._model.TypeWellIdentifier.Version = valueChangedObject.Value;
                        break;

                    case "Phase":
                        this._model.TypeWellIdentifier.Phase = valueChangedObject.Value;
                        // Only Phase and Normalization raise a notification on this view model,
                        // under their property names, so listeners hear only about those two value
                        // edits. The other fields update the model silently.
                        OnPropertyChanged("Phase");
                        break;

                    case "PType":
                        this._model.TypeWellIdentifier.PType = valueChangedObject.Value;
                        break;

                    case "Category":
                        this._model.Category = valueChangedObject.Value;
                        break;

                    // Matches the spelling of the Name set in Initialize, while the notification
                    // below uses the property name Normalization.
                    case "Normalizaton":
                        this._model.Normalization = valueChangedObject.Value;
                        OnPropertyChanged("Normalization");
                        break;

                    case "Comments1":
                        this._model.TypeWellComments1 = valueChangedObject.Value;
                        break;

                    case "Comments2":
                        this._model.TypeWellComments2 = valueChangedObject.Value;
                        break;

                    case "Comments3":
                        this._model.TypeWellComments3 = valueChangedObject.Value;
                        break;

                    case "Comments4":
                        this._model.TypeWellComments4 = valueChangedObject.Value;
                        break;

                    case "Comments5":
                        this._model.TypeWellComments5 = valueChangedObject.Value;
                        break;

                    case "Comments6":
                        this._model.TypeWellComments6 = valueChangedObject.Value;
                        break;
                    case "Comments7":
                        this._model.TypeWellComments7 = valueChangedObject.Value;
                        break;
                    case "Comments8":
                        this._model.TypeWellComments8 = valueChangedObject.Value;
                        break;
                }
            }
        }
        #endregion



        #region Public Properties
        /// <summary>
        /// Reads and writes the identifier's Name directly, with no property view model in between.
        /// </summary>
        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string TypeWellTitle
        {
            get { return _model.TypeWellIdentifier.Name; }
            set
            {
                _model.TypeWellIdentifier.Name = value;
                OnPropertyChanged("TypeWellTitle");
            }
        }


        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel Version
        {
            // Each setter below copies the new instance's Value once and moves the
            // TypeWellPropertyChanged subscription to it, so its later edits reach the model.
            get { return _version; }
            // The old instance is unsubscribed first, so its later edits no longer write into the
            // model. The value must be non-null, because subscribing to null would throw a
            // NullReferenceException.
            set
            {
                _version.PropertyChanged -= TypeWellPropertyChanged;
                _version = value;
                _version.PropertyChanged += TypeWellPropertyChanged;
                // Copying the value here keeps the model in step with the instance now shown,
                // since the handler only reacts to later changes.
                _model.TypeWellIdentifier.Version = _version.Value;
                OnPropertyChanged("Version");
            }
        }
        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel Phase
        {
            get { return _phase; }
            set
            {
                _phase.PropertyChanged -= TypeWellPropertyChanged;
                _phase = value;
                _phase.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellIdentifier.Phase = _phase.Value;
                OnPropertyChanged("Phase");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel Normalization
        {
            get { return _normalization; }
            // Unlike most setters, this one does not copy the new instance's Value into the model.
            // The model keeps its previous normalization until the new instance raises a Value
            // change.
            set
            {
                _normalization.PropertyChanged -= TypeWellPropertyChanged;
                _normalization = value;
                _normalization.PropertyChanged += TypeWellPropertyChanged;
                OnPropertyChanged("Normalization");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel PType
        {
            get { return _pType; }
            // Copies the value into the model but raises no PropertyChanged, so bindings to PType
            // are not told about the swap.
            set
            {
                _pType.PropertyChanged -= TypeWellPropertyChanged;
                _pType = value;
                _pType.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellIdentifier.PType = _pType.Value;
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel Category
        {
            get { return _category; }
            set
            {
                _category.PropertyChanged -= TypeWellPropertyChanged;
                _category = value;
                _category.PropertyChanged += TypeWellPropertyChanged;
                _model.Category = _category.Value;
                OnPropertyChanged("Category");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments1
        {
            get { return _typeWellComments1; }
            // The eight comment setters use the same order as Version: detach, swap, attach, copy
            // into the model, notify.
            set
            {
                _typeWellComments1.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments1 = value;
                _typeWellComments1.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments1 = _typeWellComments1.Value;
                OnPropertyChanged("TypeWellComments1");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments2
        {
            get { return _typeWellComments2; }
            set
            {
                _typeWellComments2.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments2 = value;
                _typeWellComments2.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments2 = _typeWellComments2.Value;
                OnPropertyChanged("TypeWellComments2");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments3
        {
            get { return _typeWellComments3; }
            set
            {
                _typeWellComments3.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments3 = value;
                _typeWellComments3.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments3 = _typeWellComments3.Value;
                OnPropertyChanged("TypeWellComments3");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments4
        {
            get { return _typeWellComments4; }
            set
            {
                _typeWellComments4.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments4 = value;
                _typeWellComments4.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments4 = _typeWellComments4.Value;
                OnPropertyChanged("TypeWellComments4");
            }
        }


        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments5
        {
            get { return _typeWellComments5; }
            set
            {
                _typeWellComments5.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments5 = value;
                _typeWellComments5.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments5 = _typeWellComments5.Value;
                OnPropertyChanged("TypeWellComments5");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments6
        {
            get { return _typeWellComments6; }
            set
            {
                _typeWellComments6.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments6 = value;
                _typeWellComments6.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments6 = _typeWellComments6.Value;
                OnPropertyChanged("TypeWellComments6");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments7
        {
            get { return _typeWellComments7; }
            set
            {
                _typeWellComments7.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments7 = value;
                _typeWellComments7.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments7 = _typeWellComments7.Value;
                OnPropertyChanged("TypeWellComments7");
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellPropertyViewModel TypeWellComments8
        {
            get { return _typeWellComments8; }
            set
            {
                _typeWellComments8.PropertyChanged -= TypeWellPropertyChanged;
                _typeWellComments8 = value;
                _typeWellComments8.PropertyChanged += TypeWellPropertyChanged;
                _model.TypeWellComments8 = _typeWellComments8.Value;
                OnPropertyChanged("TypeWellComments8");
            }
        }


        /// <summary>
        /// The getter returns the environment's current user name, not the model's CreatedBy. A
        /// value set here is stored in the model but is not read back through this property.
        /// </summary>
        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string CreatedBy
        {
            get { return Environment.UserName; }
            set
            {
                this._model.CreatedBy = value; OnPropertyChanged("CreatedBy");
            }
        }

        /// <summary>
        /// The model stores the date as an OLE Automation double: whole days plus a fraction of a
        /// day, so a fraction of 0.25 maps to 06:00 and 0.5 to noon.
        /// </summary>
        public DateTime CreatedDate
        {
            get { return DateTime.FromOADate(this._model.CreatedDate); }
            // ToOADate keeps the time of day in the fractional part but does not keep the DateTime
            // Kind, so FromOADate returns an unspecified Kind.
            set { this._model.CreatedDate = value.ToOADate(); OnPropertyChanged("CreatedDate"); }
        }
        #endregion
    }
}
