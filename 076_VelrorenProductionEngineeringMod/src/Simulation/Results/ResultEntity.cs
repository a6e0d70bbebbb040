namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A convenience class for defining the properties of a result entity
    /// </summary>
    public class ResultEntity
    {
        #region Fields

        /// <summary>
        /// A dictionary containing the results values keyed on the provided result keys.
        /// </summary>
        private readonly Dictionary<string, ScalarDataItem> valueContainer = new Dictionary<string, ScalarDataItem>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="ResultEntity"/> class.
        /// </summary>
        internal ResultEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultEntity"/> class.
        /// </summary>
        /// <param name="resultContainer">
        /// The result container.
        /// </param>
        public ResultEntity(Result resultContainer)
        {
            // OfType keeps only scalar items, so tabular and binary items and null entries never
            // enter the lookup.
            foreach (var item in resultContainer.ResultItems.OfType<ScalarDataItem>())
            {
                // The indexer is used rather than Add, so when two items share a DictionaryKey the
                // later one wins and no exception is raised.
                this.valueContainer[item.DictionaryKey] = item;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// return its measurement string, based on a lamda expected
        /// </summary>
        /// <typeparam name="T">The type declaring the property.</typeparam>
        /// <param name="e">The expression selecting the property.</param>
        /// <returns>The measurement, or an empty string if no value is held for the property.</returns>
        public string GetPropertyMeasurement<T>(Expression<System.Func<T, double>> e)
        {
            // The key is only the member name, not its declaring type, so properties of the same
            // name on different types read the same value.
            string resultKey = GetPropertyName(e);
            ScalarDataItem item;
            if (!this.valueContainer.TryGetValue(resultKey,out item))
            {
                // A missing value gives an empty string, never null.
                return string.Empty;
            }
            else
            {
                return item.Measurement;
            }
        }


                /// <summary>
        /// Converts the results to a dictionary.
        /// </summary>
        /// <returns>A dictionary representation.</returns>
        public virtual Dictionary<string, IResultValue> ToDictionary()
        {
            // A new dictionary is built on each call, so adding or removing keys in it leaves this
            // entity unchanged.
            return this.valueContainer.ToDictionary(kvp => kvp.Key, kvp => (IResultValue)kvp.Value);
        }

        /// <summary>
        /// Converts the results to a dictionary.
        /// </summary>
        /// <returns>A dictionary representation.</returns>
        /// <param name="keySet">
        /// The key Set.
        /// </param>
        public virtual Dictionary<string, IResultValue> ToDictionary(string[] keySet)
        {
            // Keys in keySet with no held value are left out rather than added as empty entries;
            // duplicate keys in keySet have no effect.
            return this.valueContainer.Where(kvp => keySet.Contains(kvp.Key)).ToDictionary(kvp => kvp.Key, kvp => (IResultValue)kvp.Value);
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Collects the value arrays of all tabular result items and passes them to the factory.
        /// </summary>
        /// <typeparam name="T">The type created by the factory.</typeparam>
        /// <param name="resultContainer">The result container.</param>
        /// <param name="factory">The factory building the detail from the value arrays.</param>
        /// <returns>The value created by the factory.</returns>
        protected static T GetTabularDetail<T>(Result resultContainer, System.Func<IEnumerable<ArrayDimension>, T> factory)
        {
            var valueArrays = new List<ArrayDimension>();

            // Value arrays are joined in the order the items appear, and the factory always gets a
            // list, empty when no tabular item holds any.
            foreach (var item in resultContainer.ResultItems.OfType<TabularDataItem>())
            {
                if (item.ValueArrays.Any())
                {
                    valueArrays.AddRange(item.ValueArrays);
                }
            }
            
            return factory(valueArrays);
        }

        /// <summary>
        /// Gets the name of the member accessed by the expression.
        /// </summary>
        /// <param name="e">
        /// The expression being parsed.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected static string GetPropertyName(MemberExpression e)
        {
            return e.Member.Name;
        }

        /// <summary>
        /// Gets the name of the property selected by the expression.
        /// </summary>
        /// <param name="e">
        /// The expression being parsed.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected static string GetPropertyName<T>(Expression<System.Func<T, string>> e)
        {
            // The cast succeeds only for a plain member access. For x => x.Count where Count is an
            // int, the body is a conversion, so the cast throws InvalidCastException.
            return GetPropertyName((MemberExpression)e.Body);
        }

        /// <summary>
        /// Gets the name of the property selected by the expression.
        /// </summary>
        /// <param name="e">
        /// The expression being parsed.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected static string GetPropertyName<T>(Expression<System.Func<T, double>> e)
        {
            return GetPropertyName((MemberExpression)e.Body);
        }

        /// <summary>
        /// Gets the name of the property selected by the expression.
        /// </summary>
        /// <param name="e">
        /// The expression being parsed.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected static string GetPropertyName<T>(Expression<System.Func<T, bool>> e)
        {
            return GetPropertyName((MemberExpression)e.Body);
        }

        /// <summary>
        /// Gets the double value held for the named property.
        /// </summary>
        /// <param name="propertyName">
        /// The property Name.
        /// </param>
        /// <returns>
        /// A double.
        /// </returns>
        protected double GetDoublePropertyValue([CallerMemberName] string propertyName = "")
        {
            // With CallerMemberName, calling this with no argument from the getter of a property
            // named Pressure looks up the key "Pressure".
            return this.GetPropertyValue(x => x.DoubleValue, propertyName);
        }

        /// <summary>
        /// Gets the string value held for the named property.
        /// </summary>
        /// <param name="propertyName">
        /// The property Name.
        /// </param>
        /// <returns>
        /// A string.
        /// </returns>
        protected string GetStringPropertyValue([CallerMemberName] string propertyName = "")
        {
            return this.GetPropertyValue(x => x.StringValue, propertyName);
        }

        /// <summary>
        /// Gets the boolean value held for the named property.
        /// </summary>
        /// <param name="propertyName">
        /// The property Name.
        /// </param>
        /// <returns>
        /// A boolean.
        /// </returns>
        protected bool GetBooleanPropertyValue([CallerMemberName] string propertyName = "")
        {
            return this.GetPropertyValue(x => x.BooleanValue, propertyName);
        }

        /// <summary>
        /// Gets a value held for the named property, or the default value if none is held.
        /// </summary>
        /// <typeparam name="T">
        /// A Parameter
        /// </typeparam>
        /// <param name="selector">
        /// A lambda selector
        /// </param>
        /// <param name="propertyName">
        /// The property Name.
        /// </param>
        /// <returns>
        /// the propertyvalue
        /// </returns>
        protected T GetPropertyValue<T>(System.Func<ScalarDataItem, T> selector, string propertyName)
        {
            ScalarDataItem item;
            if (!this.valueContainer.TryGetValue(propertyName, out item))
            {
                // The default is 0, null or false, so a missing value cannot be told apart from a
                // held value equal to the default.
                return default(T);
            }
            return selector(item);
        }

        #endregion
    }
}
