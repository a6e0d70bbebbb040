/*
 * Metadata for the well head domain object. It adds one property to those the base class builds
 * from the schema element: a writable, deprecated link property named GasCorrelation. Both
 * constructors pass their arguments straight to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class WellHeadDomainObjectMetadata : DomainObjectMetadata
    {
        public WellHeadDomainObjectMetadata(XElement element, DomainObjectMetadata parent, string name, string apiId) 
            : base(element, parent, name, apiId)
        {
        }

        public WellHeadDomainObjectMetadata(string name, string fullName, IEnumerable<SupportedOperationMetadata> operations)
            : base(name, fullName, operations)
        {
        }

        public override IEnumerable<DomainObjectMetadataProperty> PopulateProperties(XElement hydraElement)
        {
            // ToList copies the base result into a list so the extra property can be appended
            // after all the base properties.
            var properties = base.PopulateProperties(hydraElement).ToList();

            var gasCorrelation = new DomainObjectMetadataProperty
                {
                    IsReadOnly = false,
                    Type = DomainObjectPropertyType.LinkType,
                    ApiId = "GasCorrelation",
                    Name = "GasCorrelation",
                    IsDeprecated = true
                };

            properties.Add(gasCorrelation);
            return properties;
        }
    }
}
