/*
 * Passes a selected map's name, description, project paths, units and coordinate system to event
 * handlers as plain strings that are set after construction.
 */
using System;

namespace Velroren.Production.Gis.Toc
{
    public class TocMapSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Name starts as "None" and Description as a fixed sample text; the other four strings
        /// stay null until assigned.
        /// </summary>
        private string _name = "None";
        private string _description = "My regional map";
        private string _MapDocument;
        private string _overviewMapDocument;
        private string _units;
        private string _coordinateSystem;

        public TocMapSelectedEventArgs()
        {}

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Reads and writes the map document field, as OverviewMapProject does for the overview
        /// document field.
        /// </summary>
        public string MapProject
        {
            get { return _MapDocument; }
            set { _MapDocument = value; }
        }

        public string OverviewMapProject
        {
            get { return _overviewMapDocument; }
            set { _overviewMapDocument = value; }
        }

        public string Units
        {
            get { return _units; }
            set { _units = value; }
        }

        public string CoordinateSystem
        {
            get { return _coordinateSystem; }
            set { _coordinateSystem = value; }
        }
    }
}
