/*
 * Value converter for an ItemsSource binding that turns a collection of enum values into a list of
 * EnumResource wrappers for display. Only the first element decides whether the collection counts
 * as enum. A non-enum collection comes back as an object sequence, and any other non-null value
 * comes back unchanged. A null value yields Binding.DoNothing, and ConvertBack is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class EnumCollectionItemsSourceConverter : IValueConverter
    {
        #region Members

        /// <summary>
        /// Passed to every EnumResource this converter creates.
        /// </summary>
        private bool _useShortDisplayName;

        #endregion //Members

        #region Constructor

        /// <summary>
        /// The parameterless form uses the full display names.
        /// </summary>
        public EnumCollectionItemsSourceConverter() : this(useShortDisplayName: false)
        {
        }

        public EnumCollectionItemsSourceConverter(bool useShortDisplayName)
        {
            _useShortDisplayName = useShortDisplayName;
        }
        #endregion //Constructor

        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null)
            {
                // Values that are not IEnumerable skip this block and are returned unchanged
                // further down.
                var sourceEntities = value as System.Collections.IEnumerable;
                if (sourceEntities != null)
                {
                    //Get the RIDs of the entities to bind
                    IEnumerable<object> enumerableEntities = sourceEntities.Cast<object>();
                    if (enumerableEntities != null)
                    {
                        //Of the RIDs, get the first RID
                        object testEntity = enumerableEntities.FirstOrDefault();
                        // An empty collection or a null first element falls through, and the
                        // original value is returned.
                        if (testEntity != null)
                        {
                            //Ensure the RID has the Enum type
                            if (testEntity.GetType().IsEnum)
                            {
                                var retVal = new List<EnumResource>();
                                //Create a EnumResource based on the RIDs to bind
                                foreach(Enum enumItem in enumerableEntities)
                                {
                                    retVal.Add(new EnumResource(enumItem, _useShortDisplayName));
                                }
                                return retVal;
                            }
                            else
                            {
                                // Returns the Cast<object> sequence rather than the original
                                // collection object.
                                return enumerableEntities as object;
                            }
                        }
                    }
                }
            }

            if (value != null)
            {
                return value;
            }

            // Reached only for null input; DoNothing leaves the target property as it is.
            return Binding.DoNothing;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; a two-way binding that writes back through this converter throws.
            throw new NotImplementedException();
        }


        #endregion //Public Methods
    }
}
