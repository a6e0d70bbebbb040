/*
 * Holds the telemetry target, log file name and connection string, and supports custom binary
 * serialization of them together with the session, version and tenant values. Those three are not
 * stored in the object: they read and write static values on TelemetryUtils, so setting them on
 * one config, or deserializing one, changes them for every config.
 */
using System.Runtime.Serialization;

namespace Velroren.Petrel.Apm
{
    [Serializable]
    public class TelemetryConfig : ISerializable
    {

        public TelemetryConfig()
        {
            Target = TelemetryTarget.None;
        }

        #region Properties
        public string SessionId
        {
            get => TelemetryUtils.SessionId;
            set => TelemetryUtils.SessionId = value;
        }
        public string AppVersion
        {
            get => TelemetryUtils.AppVersion;
            set => TelemetryUtils.AppVersion = value;
        }
        public string TenantName
        {
            // TenantName is stored as the project id.
            get => TelemetryUtils.ProjectId;
            set => TelemetryUtils.ProjectId = value;
        }
        public TelemetryTarget Target;
        public string FileName;
        public string ConnectionString;


        #endregion
        #region Seriliazation
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Target", Target);
            info.AddValue("SessionId", SessionId);
            info.AddValue("AppVersion", AppVersion);
            info.AddValue("TenantName", TenantName);
            info.AddValue("FileName", FileName);
            info.AddValue("ConnectionString", ConnectionString);
        }

        /// <summary>
        /// Used when deserializing; the property setters write the values read here straight into
        /// TelemetryUtils.
        /// </summary>
        protected TelemetryConfig(SerializationInfo info, StreamingContext context)
        {
            Target = (TelemetryTarget)info.GetValue("Target", typeof(TelemetryTarget));
            SessionId = info.GetString("SessionId");
            AppVersion = info.GetString("AppVersion");
            TenantName = info.GetString("TenantName");
            FileName = info.GetString("FileName");
            ConnectionString = info.GetString("ConnectionString");
        }
        #endregion
    }
}
