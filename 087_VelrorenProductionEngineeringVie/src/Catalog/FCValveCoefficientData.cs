/*
 * Represents one editable row of a valve's coefficient table: position, opening area, and liquid
 * and gas flow coefficients. Rows load from stored values or start blank with NaN fields. The row
 * at position 0 is always read-only and reports no errors. Each property check goes through the
 * validation service from ServiceDirectory and is recorded in a set that OnValidate requires to be
 * empty.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class FCValveCoefficientData : ViewModel, IFCValveCoefficient, INewItem
    {
        private int _position;
        private double _openingArea;
        private double _liquidFlowCoefficient;
        private double _gasFlowCoefficient;

        /// <summary>
        /// Holds the names of properties whose last check produced a message.
        /// </summary>
        private readonly ISet<string> _propertyErrors = new HashSet<string>();

        /// <summary>
        /// Used for stored rows and for the editor's fixed first row, so every field is set
        /// explicitly.
        /// </summary>
        public FCValveCoefficientData(int id, bool userDefined, int position, double openingArea, double liquidFlowCoefficient, double gasFlowCoefficient)
        {
            CoefficientId = id;
            UserDefined = userDefined;
            Position = position;
            OpeningArea = openingArea;
            LiquidFlowCoefficient = liquidFlowCoefficient;
            GasFlowCoefficient = gasFlowCoefficient;
        }

        /// <summary>
        /// Blank rows added from the grid start with NaN measurements and are always user-defined.
        /// Position keeps its default of 0 until the editor's new-row hook assigns one.
        /// </summary>
        public FCValveCoefficientData()
        {
            OpeningArea = double.NaN;
            LiquidFlowCoefficient = double.NaN;
            GasFlowCoefficient = double.NaN;
            UserDefined = true;
        }

        public int CoefficientId { get; set; }

        public int Position
        {
            get => _position;
            // Position raises change notification because deleting rows renumbers the remaining
            // ones and the grid must show the new values.
            set
            {
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        public double OpeningArea
        {
            get => _openingArea;
            set
            {
                _openingArea = value;
                OnPropertyChanged(nameof(OpeningArea));
            }
        }

        public double LiquidFlowCoefficient
        {
            get => _liquidFlowCoefficient;
            set
            {
                _liquidFlowCoefficient = value;
                OnPropertyChanged(nameof(LiquidFlowCoefficient));
            }
        }

        public double GasFlowCoefficient
        {
            get => _gasFlowCoefficient;
            set
            {
                _gasFlowCoefficient = value;
                OnPropertyChanged(nameof(GasFlowCoefficient));
            }
        }

        public bool UserDefined { get; set; }

        public override string Title => string.Empty;

        /// <summary>
        /// Only user-defined rows past the first can be edited: a row at position 0, or from a
        /// catalog-supplied valve, is locked.
        /// </summary>
        public bool IsCoefficientEditable => UserDefined && Position != 0;

        public bool IsReadOnly => !IsCoefficientEditable;

        /// <summary>
        /// Always true, and AssociatedData returns the row itself, for the INewItem contract the
        /// grid uses.
        /// </summary>
        public bool IsNewInstance => true;

        public object AssociatedData => this;

        protected override string GetPropertyError(string propertyName)
        {
            // The first row is exempt from every check, so its fixed values never block
            // validation.
            if (Position == 0)
            {
                return string.Empty;
            }

            var result = base.GetPropertyError(propertyName);

            var validationService = ServiceDirectory.GetService<IValidationService>();
            // When no validation service is registered, the null-conditional call yields no issue
            // and only the base message remains.
            var issue = validationService?.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName));
            if (issue != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(issue);
                result = issue.Message;
            }

            // Clears or records the property name so OnValidate reflects the latest check of each
            // property.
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
            // The row is invalid while any property's last check returned a message.
            return base.OnValidate() && _propertyErrors.Count == 0;
        }

        private double GetPropertyValue(string propertyName)
        {
            // All checked fields are numeric. Position is widened to double, and unknown names
            // give NaN.
            switch (propertyName)
            {
                case nameof(Position):
                    return Position;
                case nameof(OpeningArea):
                    return OpeningArea;
                case nameof(LiquidFlowCoefficient):
                    return LiquidFlowCoefficient;
                case nameof(GasFlowCoefficient):
                    return GasFlowCoefficient;
                default:
                    return double.NaN;
            }
        }
    }
}
