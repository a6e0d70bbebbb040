/*
 * A mutable value describing one report column: a Variable, an optional override Multiplier, a
 * category selection and a split-by category selection, each selection given as a name, a
 * CategoryType and a value name. The three constructors fill progressively more of these and set
 * the rest to empty strings and CategoryType.Name; the properties read and write the backing
 * fields directly with no validation. Because this is a struct, assigning or passing it copies all
 * eight fields, so setting a property on a copy leaves the original unchanged.
 */
namespace Velroren.Production.Ofm.Api.PlugIn
{
    public struct OfmReportColumn
    {
        /// <summary>
        /// Equals default(OfmReportColumn): Variable and OverrideMultiplier are null, the strings
        /// are null rather than empty, and both category types hold the enum's zero value, so it
        /// differs from a column made by the single-argument constructor.
        /// </summary>
        public static readonly OfmReportColumn Empty = new OfmReportColumn();

        private Variable _variable;
        private Multiplier _overrideMultiplier;

        private string _categoryName;
        private CategoryType _categoryType;
        private string _categoryValueName;

        private string _splitByCategoryName;
        private CategoryType _splitByCategoryType;
        private string _splitByCategoryValueName;

        /// <summary>
        /// A column for the variable alone, with no override multiplier and both category
        /// selections empty with type Name.
        /// </summary>
        public OfmReportColumn(Variable variable)
        {
            this._variable = variable;
            this._overrideMultiplier = null;

            this._categoryName = string.Empty;
            this._categoryType = CategoryType.Name;
            this._categoryValueName = string.Empty;

            this._splitByCategoryName = string.Empty;
            this._splitByCategoryType = CategoryType.Name;
            this._splitByCategoryValueName = string.Empty;
        }

        /// <summary>
        /// Adds an override multiplier and a category selection, leaving the split-by selection
        /// empty with type Name; arguments are stored as given, including null.
        /// </summary>
        public OfmReportColumn(Variable variable, Multiplier overrideMultiplier,
                               string categoryName, CategoryType categoryType, string categoryValueName)
        {
            this._variable = variable;
            this._overrideMultiplier = overrideMultiplier;

            this._categoryName = categoryName;
            this._categoryType = categoryType;
            this._categoryValueName = categoryValueName;

            this._splitByCategoryName = string.Empty;
            this._splitByCategoryType = CategoryType.Name;
            this._splitByCategoryValueName = string.Empty;
        }

        /// <summary>
        /// Sets all eight fields directly from its arguments.
        /// </summary>
        public OfmReportColumn(Variable variable, Multiplier overrideMultiplier,
                               string categoryName, CategoryType categoryType, string categoryValueName,
                               string splitByCategoryName, CategoryType splitByCategoryType, string splitByCategoryValueName)
        {
            this._variable = variable;
            this._overrideMultiplier = overrideMultiplier;

            this._categoryName = categoryName;
            this._categoryType = categoryType;
            this._categoryValueName = categoryValueName;

            this._splitByCategoryName = splitByCategoryName;
            this._splitByCategoryType = splitByCategoryType;
            this._splitByCategoryValueName = splitByCategoryValueName;
        }

        public Variable Variable
        {
            get
            {
                return this._variable;
            }

            set
            {
                this._variable = value;
            }
        }

        public Multiplier OverrideMultiplier
        {
            get
            {
                return this._overrideMultiplier;
            }

            set
            {
                this._overrideMultiplier = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return this._categoryName;
            }

            set
            {
                this._categoryName = value;
            }
        }

        public CategoryType CategoryType
        {
            get
            {
                return this._categoryType;
            }

            set
            {
                this._categoryType = value;
            }
        }
        public string CategoryValueName
        {
            get
            {
                return this._categoryValueName;
            }

            set
            {
                this._categoryValueName = value;
            }
        }

        /// <summary>
        /// The split-by trio mirrors the category trio and stays empty unless the eight-argument
        /// constructor or these setters fill it.
        /// </summary>
        public string SplitByCategoryName
        {
            get
            {
                return this._splitByCategoryName;
            }

            set
            {
                this._splitByCategoryName = value;
            }
        }

        public CategoryType SplitByCategoryType
        {
            get
            {
                return this._splitByCategoryType;
            }

            set
            {
                this._splitByCategoryType = value;
            }
        }

        public string SplitByCategoryValueName
        {
            get
            {
                return this._splitByCategoryValueName;
            }

            set
            {
                this._splitByCategoryValueName = value;
            }
        }
    }
}
