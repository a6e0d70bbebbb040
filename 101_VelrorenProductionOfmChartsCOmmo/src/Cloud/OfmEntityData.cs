/*
 * Carries one entity's identifying fields along with its list of DateValue points. The constructor
 * starts the list empty, so points can be added at once.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class OfmEntityData
    {
        #region Constructors

        public OfmEntityData()
        {
            Data = new List<DateValue>();
        }

        #endregion
        #region Properties

        public string Name { get; set; }

        public string Alias { get; set; }

        public string Type { get; set; }

        public string Owner { get; set; }

        public string Group { get; set; }

        public List<DateValue> Data { get; set; }

        #endregion
    }
}
