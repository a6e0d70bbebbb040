using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// The DocumentInfo JSON object returned by the ArcGIS Map Service end-point help it describe item descriptors.
    /// This class represents the subset of these properties we are interested in, which is just about everything for the moment.
    /// </summary>
    [Serializable]
    [DataContract]
    internal class ArcGisMapServiceDocumentInfo
    {
        /// <summary>
        /// Represents the DocumentInfo objects' "Title" property, which is the title of the document.
        /// </summary>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Represents the DocumentInfo objects' "Author" property, which specifies the name of the person that created the document.
        /// </summary>
        [DataMember(Name = "Author")]
        public string Author { get; set; }

        /// <summary>
        /// Represents the DocumentInfo objects' "Comments" property, which provides additional information about the document such as 
        /// additional information pertinent to the map or document visible in the dataset.
        /// </summary>
        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Represents the DocumentInfo objects' "Subject" property, which provides additional information about the document such as 
        /// keywords used to search for the document or group of documents it belongs to.
        /// </summary>
        [DataMember(Name = "Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// Represents the DocumentInfo objects' "Category" property, It provides item description specified by the source map document. 
        /// This property is reserved for future use.
        /// </summary>
        [DataMember(Name = "Category")]
        public string Category { get; set; }

        /// <summary>
        /// Represents the DocumentInfo objects' "Keywords" property,  It provides item description specified by the source map document. 
        /// This property is reserved for future use.
        /// </summary>
        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }
    }
}
