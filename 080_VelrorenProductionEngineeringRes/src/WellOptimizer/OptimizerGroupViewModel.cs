namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    using System.Collections;
    using Model.Infrastructure.Data;
    using Model.Infrastructure.Toolkit.Common;
    using Model.StandardDomain;

    /// <summary>
    /// OptimizerGroupViewModel
    /// </summary>
    /// <seealso cref="System.Collections.IEqualityComparer" />
    public class OptimizerGroupViewModel : IEqualityComparer
    {
        #region Global Members

        /// <summary>
        /// _constraintType
        /// </summary>
        protected OptimizerConstraintTypes _constraintType;

        /// <summary>
        /// _initialResultsdPopulated
        /// </summary>
        private bool _initialResultsdPopulated;

        /// <summary>
        /// _name
        /// </summary>
        protected string _name;

        /// <summary>
        /// _optimizedResultsdPopulated
        /// </summary>
        private bool _optimizedResultsdPopulated;

        /// <summary>
        /// _result
        /// </summary>
        protected Result _result;

        /// <summary>
        /// item
        /// </summary>
        private NamedItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimizerGroupViewModel"/> class.
        /// </summary>
        /// <param name="name">The name including the units.</param>
        public OptimizerGroupViewModel(string name)
        {
            this._name = name;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Name.
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Gets or sets Item.
        /// </summary>
        public NamedItem Item
        {
            get
            {
                return this.item;
            }

            set
            {
                this.item = value;
                // A null value throws here. DurableId is copied from the item but can later be set
                // on its own, so the two may differ.
                this.DurableId = this.item.DurableId;
            }
        }

        /// <summary>
        /// Gets or sets DurableId.
        /// </summary>
        public DurableId DurableId { get; set; }

        /// <summary>
        /// Gets ConstraintType.
        /// </summary>
        public OptimizerConstraintTypes ConstraintType
        {
            get { return this._constraintType; }
        }

        /// <summary>
        /// Gets or sets Result.
        /// </summary>
        public Result Result
        {
            get
            {
                return this._result;
            }

            set
            {
                this._result = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is total row.
        /// </summary>
        /// <value><c>true</c> if this instance is total row; otherwise, <c>false</c>.</value>
        public bool IsTotalRow { get; set; }

        //// Sorting properties

        /// <summary>
        /// Gets AscendingSort.
        /// </summary>
        public string AscendingSort
        {
            // Normal rows get "a" and total rows "z", so sorting ascending on this key puts totals
            // last.
            get { return this.IsTotalRow == false ? "a" : "z"; }
        }

        /// <summary>
        /// Gets DescendingSort.
        /// </summary>
        public string DescendingSort
        {
            // The values are swapped: sorting descending ranks normal rows' "z" before the totals'
            // "a", so totals still come last.
            get { return this.IsTotalRow == false ? "z" : "a"; }
        }

        /// <summary>
        /// Gets SecondSort.
        /// </summary>
        public string SecondSort
        {
            // Within the first key, normal rows are ordered by name and total rows get "z".
            get { return this.IsTotalRow == false ? this.Name : "z"; }
        }

        //// End Sorting properties

        /// <summary>
        /// Gets or sets a value indicating whether ResultsPopulated.
        /// </summary>
        public bool ResultsPopulated
        {
            get
            {
                // Reads the flag for the current ResultType. Every type other than Optimized
                // shares the initial flag, so changing ResultType changes what this returns.
                if (this.ResultType == ResultTypeEnum.Optimized)
                {
                    return this._optimizedResultsdPopulated;
                }

                return this._initialResultsdPopulated;
            }

            set
            {
                // Writes only the flag for the current ResultType, so ResultType must be set
                // before this.
                if (this.ResultType == ResultTypeEnum.Optimized)
                {
                    this._optimizedResultsdPopulated = value;
                }
                else
                {
                    this._initialResultsdPopulated = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets ResultType.
        /// </summary>
        public ResultTypeEnum ResultType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether NeedsTotal.
        /// </summary>
        public bool NeedsTotal { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>return value</returns>
        public int GetHashCode(object obj)
        {
            return this._name.GetHashCode();
        }

        /// <summary>
        /// Equalses the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>bool</returns>
        public new bool Equals(object x, object y)
        {
            // Hides object.Equals(object, object). Arguments that are not OptimizerGroupViewModel
            // become null and compare unequal.
            return this.EqualsInternal(x as OptimizerGroupViewModel, y as OptimizerGroupViewModel);
        }

        /// <summary>
        /// Equalses the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>bool</returns>
        public bool EqualsInternal(OptimizerGroupViewModel x, OptimizerGroupViewModel y)
        {
            // Two nulls also compare unequal, so null never equals null here.
            if (x == null || y == null)
            {
                return false;
            }

            // DurableId, Result, IsTotalRow, ResultType and NeedsTotal are not compared, so rows
            // that differ only in those count as equal.
            return x.Name == y.Name && x.ConstraintType == y.ConstraintType && x.Item == y.Item;
        }

        #endregion
    }
}
