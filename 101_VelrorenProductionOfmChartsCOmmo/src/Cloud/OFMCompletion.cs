/*
 * Holds the descriptive fields of one completion: names, type, owner and group, coordinates,
 * latitude and longitude, two depths, and two string maps. The constructor creates both maps
 * empty, so they can be filled without null checks. Every other property starts at its default
 * value.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class OfmCompletion
    {
        #region Constructors

        public OfmCompletion()
        {
            Categories = new Dictionary<string, string>();
            ObservedDataIds = new Dictionary<string, string>();
        }

        #endregion
        #region Properties

        public string Name { get; set; }

        public string Alias { get; set; }

        public string MapLabel { get; set; }

        public string Type { get; set; }

        public string Owner { get; set; }

        public string Group { get; set; }

        public double XCoordinate { get; set; }

        public double YCoordinate { get; set; }

        public double BottomDepth { get; set; }

        public double CompletionDepth { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public Dictionary<string, string> Categories { get; set; }

        public Dictionary<string, string> ObservedDataIds { get; set; }

        #endregion
    }
}
