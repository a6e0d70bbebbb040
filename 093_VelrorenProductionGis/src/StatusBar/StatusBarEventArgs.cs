/*
 * Carries status bar text as event data, with seven string values that each start at a default and
 * are read or replaced through a matching property.
 */
namespace Velroren.Production.Gis.StatusBar
{
    using System;

    /// <summary>
    /// Implementing IStatusBarInfo lets one instance serve as event arguments or as status
    /// information.
    /// </summary>
    public class StatusBarEventArgs : EventArgs, IStatusBarInfo
    {
        /* -------------------PRIVATE VARS-------------------- */
        private string _mapUnit = "Unknown";
        private string _crs = "Unknown";
        private string _command = "";
        private string _selection = "";
        private string _message = "";
        /// <summary>
        /// Coordinates start at the origin written as text.
        /// </summary>
        private string _coordinates = "(0,0)";
        private string _mapScale = "";

        /* ---------------------CTORS------------------------ */
        public StatusBarEventArgs()
        {
        }

        /* ----------------------PROPS-------------------------- */
        public string MapUnit
        {
            // Setters store any string as given, null included, without checks.
            get { return _mapUnit; }
            set { _mapUnit = value; }
        }

        public string MapScale
        {
            get { return _mapScale; }
            set { _mapScale = value;}
        } 
        
        public string Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public string Coordinates
        {
            get { return _coordinates; }
            set { _coordinates = value; }
        }

        public string Selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
