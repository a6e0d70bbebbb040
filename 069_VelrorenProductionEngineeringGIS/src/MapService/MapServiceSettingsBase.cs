using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Common settings of a map service.
    /// </summary>
    internal abstract class MapServiceSettingsBase<T> : IMapServiceSettings, ICloneable where T : IMapServiceSettings, new()
    {
        static readonly Dictionary<MapServiceClass, string> ServiceClassDictionary = new Dictionary<MapServiceClass, string>
        {
            {MapServiceClass.WMS, CoreStrings.MapServiceClass_WMS},
            {MapServiceClass.SERVER, CoreStrings.MapServiceClass_SERVER},
            {MapServiceClass.KML, Resources.OperationLogView_Info_BasemapFileToLargeFmtStr }
        };

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MapServiceSettingsBase{T}" /> class.
        /// </summary>
        /// <param name="xmlKey">The XML key.</param>
        protected MapServiceSettingsBase(string xmlKey)
        {
            XmlKey = xmlKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapServiceSettingsBase{T}" /> class.
        /// </summary>
        protected MapServiceSettingsBase() : this($"{MapServiceXmlKeys.MAPSERVICES}_{Guid.NewGuid()}")
        {
            SettingsVersion = 1;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the service class.
        /// </summary>
        public MapServiceClass Class { get; protected set; }

        /// <summary>
        /// Gets the service class display name.
        /// </summary>
        /// <value>
        /// The service class display name.
        /// </value>
        public string ClassDisplayName
        {
            get { return ServiceClassDictionary[Class]; }
        }

        /// <summary>
        /// Gets or sets the crs id.
        /// </summary>
        public string CrsId { get; set; }

        /// <summary>
        /// Gets or sets the service family.
        /// </summary>
        public MapServiceFamily Family { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <inheritdoc />
        public int SettingsVersion { get; set; }

        /// <summary>
        /// Gets or sets the service source id.
        /// </summary>
        public string SourceId { get; set; }

        /// <summary>
        /// Gets or sets the service type.
        /// </summary>
        public MapServiceType Type { get; set; }

        /// <summary>
        /// Gets or sets the service url.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// <see cref="IMapServiceSettings.XmlKey"/>
        /// </summary>
        public string XmlKey { get; private set; }

        public string BackgroundColor { get; set; }
        public string LabelColor { get; set; }
        public string AnnotationBackgroundColor { get; set; }
        public string CommentBorderColor { get; set; }

        #endregion Properties

        #region IClonable
        /// <summary>
        /// Clones our service settings by copying `important` props to a fresh instance.
        /// </summary>
        /// <returns>copied instance</returns>
        /// <remarks>`important` means `not volatile`; serialization level</remarks>
        public object Clone()
        {
            T clone = new T();
            clone.CrsId = CrsId;
            clone.Family = Family;
            clone.SourceId = SourceId;
            clone.Type = Type;
            clone.Url = Url;
            clone.Name = Name;
            clone.Id = Id;
            clone.LabelColor = LabelColor;
            clone.AnnotationBackgroundColor = AnnotationBackgroundColor;
            clone.BackgroundColor = BackgroundColor;
            clone.CommentBorderColor = CommentBorderColor;
            UpdateClonedObject(clone);
            return clone;
        }

        protected abstract void UpdateClonedObject(T clone);
        #endregion
    }
}
