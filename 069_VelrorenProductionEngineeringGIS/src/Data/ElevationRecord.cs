/*
 * Holds the elevation results for one item identified by a durable id: a capture flag, an error
 * flag and message, latitude, longitude and elevation arrays, and links to a flowline or a piece
 * of equipment. Every property only reads or writes its backing field, with no checks or side
 * effects. State therefore stays whatever the last caller set, and nothing ties the flag, the
 * error and the arrays together.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork.Data
{
    /// <summary>
    /// Internal, so only code in this assembly can create it directly.
    /// </summary>
    internal class ElevationRecord : IElevationEntity
    {
        private DurableId id;
        
        /// <summary>
        /// Setting this does not clear ErrorFlag or ErrorMsg, so callers must keep the capture flag
        /// and the error fields consistent themselves.
        /// </summary>
        private bool hasElevationCaptured;
        
        private ElevationError errorFlag;
        
        private string errorMsg;
        
        /// <summary>
        /// Lat, Lng and Elevation are separate arrays with no length check between them, so an
        /// index valid in one may be out of range in another.
        /// </summary>
        private double[] lat;
        
        private double[] lng;
        
        private double[] elevation;
        
        private Flowline connectedFlowline;
        
        private Equipment connectedEquipment;

        public DurableId Id
        {
            get
            {
                DurableId durableId;
                durableId = id;
                return durableId;
            }
            set
            {
                id = value;
            }
        }

        public bool HasElevationCaptured
        {
            get
            {
                bool flag;
                flag = hasElevationCaptured;
                return flag;
            }
            set
            {
                hasElevationCaptured = value;
            }
        }

        public ElevationError ErrorFlag
        {
            get
            {
                ElevationError elevationError;
                elevationError = errorFlag;
                return elevationError;
            }
            set
            {
                errorFlag = value;
            }
        }

        public string ErrorMsg
        {
            get
            {
                string str;
                str = errorMsg;
                return str;
            }
            set
            {
                errorMsg = value;
            }
        }

        public double[] Lat
        {
            get
            {
                // The getter returns the stored array itself, not a copy, so writing into the
                // returned array changes this record's data; Lng and Elevation behave the same
                // way.
                double[] numArray;
                numArray = lat;
                return numArray;
            }
            set
            {
                lat = value;
            }
        }

        public double[] Lng
        {
            get
            {
                double[] numArray;
                numArray = lng;
                return numArray;
            }
            set
            {
                lng = value;
            }
        }

        public double[] Elevation
        {
            get
            {
                double[] numArray;
                numArray = elevation;
                return numArray;
            }
            set
            {
                elevation = value;
            }
        }

        /// <summary>
        /// Both links are independent fields, so a record may hold a flowline, equipment, both or
        /// neither, and either may be null.
        /// </summary>
        internal Flowline ConnectedFlowline
        {
            get
            {
                Flowline flowline;
                flowline = connectedFlowline;
                return flowline;
            }
            set
            {
                connectedFlowline = value;
            }
        }

        internal Equipment ConnectedEquipment
        {
            get
            {
                Equipment equipment;
                equipment = connectedEquipment;
                return equipment;
            }
            set
            {
                connectedEquipment = value;
            }
        }
    }
}
