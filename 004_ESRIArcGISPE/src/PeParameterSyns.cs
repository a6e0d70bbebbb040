/*
 * Maps descriptive parameter wordings, such as "Latitude of natural origin", to the
 * underscore-style parameter names, here Latitude_Of_Origin. The mapping is many-to-one: "Latitude
 * of false origin", "Latitude of natural origin" and "Spherical latitude of origin" all resolve to
 * Latitude_Of_Origin, and three scale factor wordings resolve to Scale_Factor.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Plist parameter synonyms table.
    /// </summary>
    public class PeParameterSyns
    {
        /// <summary>
        /// Entries run in case-insensitive alphabetical order of the alternate name, which is why
        /// the lowercase rectified_grid_angle sits between the Projection and Scale entries. Unlike
        /// the datum synonym table, every entry here passes false as the last argument, and each
        /// passes null as the third. "Angle from Rectified to Skew Grid" and rectified_grid_angle
        /// both target XY_Plane_Rotation, and "Co-latitude of cone axis" maps to Azimuth like
        /// "Azimuth of initial line"; "Longitude of false origin" maps to Central_Meridian rather
        /// than a longitude-of-origin name.
        /// </summary>
        private static PeSynonymEntry[] list = new PeSynonymEntry[]
            {
                new PeSynonymEntry("Angle from Rectified to Skew Grid", "XY_Plane_Rotation", null, false),
                new PeSynonymEntry("Azimuth of initial line", "Azimuth", null, false),
                new PeSynonymEntry("Co-latitude of cone axis", "Azimuth", null, false),
                new PeSynonymEntry("Easting at false origin", "False_Easting", null, false),
                new PeSynonymEntry("Easting at projection centre", "False_Easting", null, false),
                new PeSynonymEntry("Inclination in latitude", "Inclination_North", null, false),
                new PeSynonymEntry("Inclination in longitude", "Inclination_East", null, false),
                new PeSynonymEntry("Latitude of 1st standard parallel", "Standard_Parallel_1", null, false),
                new PeSynonymEntry("Latitude of 2nd standard parallel", "Standard_Parallel_2", null, false),
                new PeSynonymEntry("Latitude of false origin", "Latitude_Of_Origin", null, false),
                new PeSynonymEntry("Latitude of natural origin", "Latitude_Of_Origin", null, false),
                new PeSynonymEntry("Latitude of projection centre", "Latitude_Of_Center", null, false),
                new PeSynonymEntry("Latitude of pseudo standard parallel", "Pseudo_Standard_Parallel_1", null, false),
                new PeSynonymEntry("Latitude of standard parallel", "Standard_Parallel_1", null, false),
                new PeSynonymEntry("Longitude of false origin", "Central_Meridian", null, false),
                new PeSynonymEntry("Longitude of natural origin", "Central_Meridian", null, false),
                new PeSynonymEntry("Longitude of origin", "Central_Meridian", null, false),
                new PeSynonymEntry("Longitude of projection centre", "Longitude_Of_Center", null, false),
                new PeSynonymEntry("Northing at false origin", "False_Northing", null, false),
                new PeSynonymEntry("Northing at projection centre", "False_Northing", null, false),
                new PeSynonymEntry("Ordinate 1 of evaluation point", "X_Coordinate_Of_Rotation_Origin", null, false),
                new PeSynonymEntry("Ordinate 2 of evaluation point", "Y_Coordinate_Of_Rotation_Origin", null, false),
                new PeSynonymEntry("Ordinate 3 of evaluation point", "Z_Coordinate_Of_Rotation_Origin", null, false),
                new PeSynonymEntry("Projection plane origin height", "Height", null, false),
                new PeSynonymEntry("rectified_grid_angle", "XY_Plane_Rotation", null, false),
                new PeSynonymEntry("Scale factor at natural origin", "Scale_Factor", null, false),
                new PeSynonymEntry("Scale factor on initial line", "Scale_Factor", null, false),
                new PeSynonymEntry("Scale factor on pseudo standard parallel", "Scale_Factor", null, false),
                new PeSynonymEntry("Spherical latitude of origin", "Latitude_Of_Origin", null, false),
                new PeSynonymEntry("Spherical longitude of origin", "Longitude_Of_Origin", null, false),
                new PeSynonymEntry("Standard Parallel", "Standard_Parallel_1", null, false),
            };

        /// <summary>
        /// Hands back the shared static array, not a copy; changes made through it affect all
        /// users.
        /// </summary>
        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }
}
