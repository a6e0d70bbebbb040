/*
 * Read-only array dimension of result data that holds one typed value array, chosen by the
 * constructor that is used. Each of the four public constructors chains to a private one that sets
 * the shared metadata, then stores its own array, so the other three arrays stay null. After
 * construction, only SetParent can change the parent item and the index. All public setters throw
 * through ThrowCannotModifyResults. IEquatable equality compares the data source reference and the
 * ordinal string form of the ids.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    public partial class ArrayDimensionImpl : AbstractImpl, IImplArrayDimension
    {
        #region Fields

        private readonly string _description;
        private readonly string _dictionaryKey;
        /// <summary>
        /// Only one of the four value arrays is set for any instance. It is the one whose type
        /// matches the constructor overload used.
        /// </summary>
        private readonly double[] _doubleValues;
        /// <summary>
        /// The index and the parent item are the only mutable fields, and only SetParent writes
        /// them.
        /// </summary>
        private int _index;
        private readonly string _measurement;
        private readonly string _name;
        private readonly string[] _stringValues;
        private readonly bool[] _booleanValues;
        private IImplTabularDataItem _tabularDataItem;
        private readonly DateTime[] _timeValues;

        #endregion // Fields


        #region Constructors

        /// <summary>
        /// The call to the private constructor runs first, so the base identity and metadata are
        /// set before the array is stored. For example, passing a DateTime[] selects this overload,
        /// so TimeValues returns it while DoubleValues, StringValues and BooleanValues return null.
        /// </summary>
        public ArrayDimensionImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                  [NotNull] string uniqueId, string name,
                                  string description, string dictionaryKey, string measurement, DateTime[] values)
            : this(accessor, dataSource, uniqueId, name, description, dictionaryKey, measurement)
        {
            // The array is stored by reference, so later changes the caller makes to it show
            // through TimeValues.
            _timeValues = values;
        }


        public ArrayDimensionImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                  [NotNull] string uniqueId, string name,
                                  string description, string dictionaryKey, string measurement, double[] values)
            : this(accessor, dataSource, uniqueId, name, description, dictionaryKey, measurement)
        {
            _doubleValues = values;
        }


        public ArrayDimensionImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                  [NotNull] string uniqueId, string name,
                                  string description, string dictionaryKey, string measurement, string[] values)
            : this(accessor, dataSource, uniqueId, name, description, dictionaryKey, measurement)
        {
            _stringValues = values;
        }


        public ArrayDimensionImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                  [NotNull] string uniqueId, string name,
                                  string description, string dictionaryKey, string measurement, bool[] values)
            : this(accessor, dataSource, uniqueId, name, description, dictionaryKey, measurement)
        {
            _booleanValues = values;
        }


        /// <summary>
        /// Sets the metadata shared by all value types. The index starts at 0 and the parent is
        /// null until SetParent is called.
        /// </summary>
        private ArrayDimensionImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                   [NotNull] string uniqueId, string name,
                                   string description, string dictionaryKey, string measurement)
            : base(accessor, dataSource, uniqueId)
        {
            _index = 0;
            _description = description;
            _dictionaryKey = dictionaryKey;
            _measurement = measurement;
            _name = name;
        }

        #endregion // Constructors


        #region Methods

        /// <summary>
        /// This is the only way to attach the dimension to its item, because the public setters for
        /// TabularDataItem and Index throw. A second call replaces both values.
        /// </summary>
        public void SetParent([NotNull] IImplTabularDataItem tabularDataItem, int index)
        {
            _tabularDataItem = tabularDataItem;
            _index = index;
        }

        #endregion // Methods


        #region Implementation of IImplArrayDimension

        public string Description
        {
            get { return _description; }
            // Every setter here throws AccessViolationException, which keeps loaded results
            // unchangeable through the public interface.
            set { ThrowCannotModifyResults(); }
        }


        public string DictionaryKey
        {
            get { return _dictionaryKey; }
            set { ThrowCannotModifyResults(); }
        }


        /// <summary>
        /// Returns the stored array itself, or null if a different constructor overload was used.
        /// </summary>
        public double[] DoubleValues
        {
            get { return _doubleValues; }
        }

        /// <inheritdoc />
        public bool[] BooleanValues
        {
            get { return _booleanValues; }
        }


        public int Index
        {
            get { return _index; }

            set { ThrowCannotModifyResults(); }
        }


        /// <summary>
        /// Reports the interface this implementation stands for.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof (IImplArrayDimension); }
        }


        public string Measurement
        {
            get { return _measurement; }
            set { ThrowCannotModifyResults(); }
        }


        public string Name
        {
            get { return _name; }

            set { ThrowCannotModifyResults(); }
        }


        public string[] StringValues
        {
            get { return _stringValues; }
        }


        public IImplTabularDataItem TabularDataItem
        {
            get { return _tabularDataItem; }
            set { ThrowCannotModifyResults(); }
        }


        public DateTime[] TimeValues
        {
            get { return _timeValues; }
        }

        #endregion // Implementation of IImplArrayDimension


        #region Implementation of IEquatable<IImplArrayDimension>

        /// <summary>
        /// Unlike the base Equals, this compares the string forms of the ids with an ordinal,
        /// case-sensitive comparison. For example, ids "Dim1" and "dim1" on the same source are not
        /// equal. A null argument gives false.
        /// </summary>
        public bool Equals(IImplArrayDimension other)
        {
            return ((other != null) && ReferenceEquals(other.DataSource, DataSource)
                    && (string.CompareOrdinal(other.UniqueId.ToString(), UniqueId.ToString()) == 0));
        }

        #endregion // Implementation of IEquatable<IImplArrayDimension>
    }
}
