/*
 * String compound value item that also carries the list of values a view may offer for selection.
 * A null list throws ArgumentNullException, and the list is kept as given.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CompoundValueItemWithSelectionList : CompoundValueItem<String>
    {
        public CompoundValueItemWithSelectionList(String propertyName, CompoundValues<string> compoundValues, IList<String> propertyValues) : base(propertyName, compoundValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException(nameof(propertyValues));
            }
            PropertyValues = propertyValues;
        }

        public IList<String> PropertyValues { get; private set; }

    }
}
