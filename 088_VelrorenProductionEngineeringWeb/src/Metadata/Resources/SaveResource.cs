/*
 * Describes the result of saving a model file. An instance holds the saved file's name and size,
 * the HTTP status and a Location header. The static MetaData lazily builds and caches the schema
 * for a POST operation whose result carries FileName, FileSize and Warnings.
 */
using System;
using System.Net;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;


namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class SaveResource : ResourceBase
    {
        private static DomainObjectMetadata _metaData;

        private const string FileName = "FileName";

        private const string FileSize = "FileSize";

        private const string ClassName = "Save";

        /// <summary>
        /// Stores the file name and size under the same keys that MetaData declares, so the
        /// response matches its schema.
        /// </summary>
        public SaveResource(string filename, int fileSize, HttpStatusCode code)
        {
            // The name is checked before anything else because the Location header on the last
            // line is built from it.
            Preconditions.ArgumentNotNull(filename, "filename");
            this.Code = code;
            this.Add(FileName, filename);
            this.Add(FileSize, fileSize);
            // The stored name must parse as an absolute URI. A rooted path such as C:\models\a.dat
            // becomes a file URI, while a bare name such as a.dat makes the Uri constructor throw
            // UriFormatException.
            this.HeaderLocation = new System.Uri(this[FileName].ToString());
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null) return _metaData;

                var operations = new[]
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets the simulation status",
                        SupportedOperationMetadata.OperationType.POST, // POST method
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName))
                    {
                        // The POST body is described by the save request's metadata class, which
                        // is separate from this response schema.
                        InputType = SaveRequestResource.MetaData.ClassMetaName
                    }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof (SaveResource).FullName, operations ) { Description = "Save the stingray model." };

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = FileName,
                    Type = DomainObjectPropertyType.STRING,
                    Description = "Name and path of file saved.",
                    ParentName = SaveResource.ClassName
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = FileSize,
                    Type = DomainObjectPropertyType.INT,
                    Description = "Size of saved file.",
                    ParentName = SaveResource.ClassName
                });

                // Warnings is typed through CustomType as an XML Schema string rather than through
                // the STRING property type used above.
                _metaData.AddProperty(new DomainObjectMetadataProperty()
                {
                    Name = Warnings,
                    Type = DomainObjectPropertyType.CustomType,
                    CustomType = "http://www.w3.org/2001/XMLSchema#string",
                    Description = "File save warnings.",
                    ParentName = _metaData.Name
                });
                return _metaData;
            }
        }
    }
}
