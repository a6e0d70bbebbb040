/*
 * Backs the editor for a single flow control valve catalog entry and its table of coefficient
 * rows. The constructor either seeds a new user-defined valve with one fixed first row or loads an
 * existing valve and its coefficients. A collection-changed handler keeps the add-row flag in step
 * with the row count. Validation merges per-property errors, the whole-table rule in
 * FCValveCoefficientValidationRule and each row's own state. Commit writes the valve back only
 * when it is user-defined.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class FCValveCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        /// <summary>
        /// Used for loading the valve, checking that Model is unique, and saving.
        /// </summary>
        private readonly ICatalogDataService _catalogDataService;
        private readonly IValidationService _validationService;
        /// <summary>
        /// Names of properties whose last check returned a message; OnValidate fails while this set
        /// holds any entry.
        /// </summary>
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        private bool _canUserAddCoefficients = true;

        public FCValveCatalogEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? fcValveId)
        {
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException(nameof(catalogDataService));
            _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));

            // The grid collection is given the dispatcher plus hooks for new and removed rows, so
            // rows added through the grid get a Position from InitializeNewCoefficientData.
            Coefficients = RegisterContent(new GridItemCollection<FCValveCoefficientData>(CurrentDispatcher, InitializeNewCoefficientData, DeinitalizeCoefficientData));
            DeleteCoefficientsCommand = new RelayCommand(DeleteCoefficientData, CanDeleteCoefficientData);
            NewCoefficientCommand = new RelayCommand(param => AddCoefficientData(param));

            // With no id the editor creates a new entry, which is always user-defined and starts
            // with the locked first row at position 0.
            if (!fcValveId.HasValue)
            {
                UserDefined = true;

                // NaN marks the diameter as not yet entered, so it is left to validation rather
                // than defaulting to zero.
                NominalDiameter = double.NaN;

                Coefficients.Add(CreateFirstCoefficient());
            }
            else
            {
                // The query result must hold the valve; a missing id is treated as an error
                // instead of falling back to a blank editor.
                var valve = _catalogDataService.Get<FCValve>(v => v.FCValveId == fcValveId, true, true).FirstOrDefault();
                if (valve == null)
                {
                    throw new InvalidOperationException($"Flow control valve with Id of {fcValveId} could not be found.");
                }

                ID = valve.FCValveId;
                Manufacturer = valve.Manufacturer;
                Type = valve.Type;
                Model = valve.Model;
                NominalDiameter = valve.NominalDiameter;
                // The stored flag is an integer, and only the value 1 counts as user-defined.
                UserDefined = valve.UserDefined == 1;
                Coefficients.AddRange(ToEditableCoefficients(valve.GetCoefficients()));
            }

            // Set once from the rows just added, then the handler below keeps it current. The
            // subscription comes after the initial fill, so loading rows raises no handler calls.
            CanUserAddCoefficients = CanAddCoefficient;
            Coefficients.CollectionChanged += Coefficients_CollectionChanged;
        }

        public override string Title => CoreStrings.FlowControlValve;

        public override int EntityId => ID;

        public int ID { get; private set; }

        public bool UserDefined { get; }

        public string Manufacturer { get; set; }

        public string Type { get; set; }

        public string Model { get; set; }

        public double NominalDiameter { get; set; }

        public GridItemCollection<FCValveCoefficientData> Coefficients { get; }

        public ICommand DeleteCoefficientsCommand { get; set; }

        public ICommand NewCoefficientCommand { get; set; }

        /// <summary>
        /// Caps the table at 101 rows: at 100 rows another may be added, at 101 adding stops.
        /// </summary>
        private bool CanAddCoefficient => Coefficients.Count < 101;

        public bool CanUserAddCoefficients
        {
            get => _canUserAddCoefficients;
            set
            {
                _canUserAddCoefficients = value;
                OnPropertyChanged(nameof(CanUserAddCoefficients));
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Entries that are not user-defined are read-only, so they report no errors and never
            // add names to _propertyErrors.
            if (!UserDefined)
            {
                return string.Empty;
            }

            // Starts from the base message, which the checks below overwrite when they find a
            // problem.
            string result = base.GetPropertyError(propertyName);

            if (propertyName == nameof(Model))
            {
                if (string.IsNullOrWhiteSpace(Model))
                {
                    result = CoreResourceStrings.Validation_MustBeSpecified;
                }
                else
                {
                    // Uniqueness excludes this valve's own ID, so re-saving an existing entry with
                    // an unchanged model does not clash with itself.
                    var any = _catalogDataService.Get<FCValve>(p => p.Model == Model && p.FCValveId != ID, false).Any();
                    if (any)
                    {
                        result = CoreResourceStrings.Validation_ValveModelMustBeUnique;
                    }
                }
            }
            else
            {
                // Every other property goes through the shared validation service, using the value
                // mapped by GetPropertyValue.
                var issue = _validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName));
                if (issue != null)
                {
                    ValidationIssueMessageHelper.FormatValidationMessage(issue);
                    result = issue.Message;
                }
            }

            // Keeps _propertyErrors in step with the latest result, so a property that becomes
            // valid stops blocking OnValidate.
            if (string.IsNullOrWhiteSpace(result))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }

            return result;
        }

        protected override bool OnValidate()
        {
            // The whole-table rule requires at least two valid rows whose opening areas never
            // decrease.
            var bindingValidation = FCValveCoefficientValidationRule.ValidateFCValveCoefficients(this);

            // All four conditions must hold: base checks, no recorded property errors, the table
            // rule, and every row's own state.
            return base.OnValidate() && _propertyErrors.Count == 0 && bindingValidation.IsValid && Coefficients.All(coefficient => coefficient.IsValid);
        }

        protected override bool OnCommit()
        {
            // Catalog-supplied valves are not saved; commit then only runs the base step.
            if (UserDefined)
            {
                var valve = new FCValve
                {
                    FCValveId = ID,
                    UserDefined = 1,
                    Manufacturer = Manufacturer,
                    Model = Model,
                    Type = Type,
                    NominalDiameter = NominalDiameter,
                    FCValveCoefficients = ToFCValveCoefficients(Coefficients, ID)
                };

                // The save happens inside an event scope opened by the data service and closed by
                // the using block.
                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(valve);
                }

                // ID is read back from the saved object, so EntityId and any later commit use the
                // ID the save left on it.
                ID = valve.ID;
            }

            return base.OnCommit();
        }

        private void Coefficients_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanUserAddCoefficients = CanAddCoefficient;
        }

        private IEnumerable<FCValveCoefficientData> ToEditableCoefficients(IEnumerable<IFCValveCoefficient> coefficients)
        {
            // The result is materialized with ToList, so the grid gets a fixed set of row objects
            // rather than a query that would build new objects on each enumeration.
            return coefficients.Select(c => new FCValveCoefficientData(c.CoefficientId,
                                                                        c.UserDefined,
                                                                        c.Position,
                                                                        c.OpeningArea,
                                                                        c.LiquidFlowCoefficient,
                                                                        c.GasFlowCoefficient)).ToList();
        }

        private static ICollection<FCValveCoefficient> ToFCValveCoefficients(IEnumerable<IFCValveCoefficient> coefficients, int fcValveId)
        {
            return coefficients.Select(c => new FCValveCoefficient
            {
                CoefficientId = c.CoefficientId,
                FCValveId = fcValveId,
                Position = c.Position,
                OpeningArea = c.OpeningArea,
                LiquidFlowCoefficient = c.LiquidFlowCoefficient,
                GasFlowCoefficient = c.GasFlowCoefficient
            }).ToList();
        }

        private FCValveCoefficientData CreateFirstCoefficient()
        {
            // The first row is fixed at position 0 with opening area 0 and both flow coefficients
            // 1. Position 0 makes it read-only and exempt from deletion.
            var result = new FCValveCoefficientData(0, true, 0, 0, 1, 1);
            return result;
        }

        private void InitializeNewCoefficientData(FCValveCoefficientData coefficientData)
        {
            // The row count at the time of the call becomes the new row's position: with rows at
            // positions 0, 1 and 2, the new row gets 3.
            coefficientData.Position = Coefficients.Count;
        }

        private void DeinitalizeCoefficientData(FCValveCoefficientData coefficientData)
        {

        }

        private bool CanDeleteCoefficientData(object parameter)
        {
            // Deletion needs a selection list holding at least one coefficient row.
            if (!(parameter is IList parameterList) || !parameterList.OfType<FCValveCoefficientData>().Any())
            {
                return false;
            }

            var list = parameterList.OfType<FCValveCoefficientData>().ToList();

            // A selection containing the position-0 row disables deletion entirely, so the first
            // row can never be removed.
            return list.All(data => data.Position != 0);
        }

        private void DeleteCoefficientData(object parameter)
        {
            var parameterList = (IList)parameter;

            var list = parameterList.OfType<FCValveCoefficientData>().ToList();

            // The position-0 row is filtered out again here, in case the command runs without its
            // CanExecute check.
            foreach (var coefficientData in list.Where(coefficientData => coefficientData.Position != 0))
            {
                Coefficients.Remove(coefficientData);
            }

            // Need to update position
            foreach (var coefficientData in Coefficients)
            {
                // Renumbers the remaining rows to their indices. Deleting position 1 from rows 0,
                // 1, 2, 3 leaves rows numbered 0, 1, 2 rather than 0, 2, 3.
                coefficientData.Position = Coefficients.IndexOf(coefficientData);
            }
        }

        private void AddCoefficientData(object parameter = null)
        {
            // The add command checks the 101-row cap itself, so it does nothing once the table is
            // full.
            if (CanAddCoefficient)
            {
                // A blank row starts with NaN values, so its fields show as unset until the user
                // enters them.
                Coefficients.Add(new FCValveCoefficientData());
            }
        }

        private object GetPropertyValue(string propertyName)
        {
            // Supplies property values by name to the validation service. Names not listed here
            // give NaN.
            switch (propertyName)
            {
                case nameof(Manufacturer):
                    return Manufacturer;
                case nameof(Type):
                    return Type;
                case nameof(Model):
                    return Model;
                case nameof(NominalDiameter):
                    return NominalDiameter;
                default:
                    return double.NaN;
            }
        }
    }
}
