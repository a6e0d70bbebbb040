using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Class representing the created object
    /// </summary>
    public class CreateByExampleCreatedObject
    {
        /// <summary>
        /// Gets or sets the meta object.
        /// </summary>        
        /// <value>The meta object.</value>
        public DomainObjectMetadata MetaObject { get; set; }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>The properties.</value>                    
        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// Gets or sets the type of the @.
        /// </summary>
        /// <value>The type of the @.</value>
        public string AtType { get; set; }

        /// <summary>
        /// Gets or sets the @.
        /// </summary>
        /// <value>The @.</value>
        public string AtId { get; set; }

        /// <summary>
        /// Gets or sets the created object.
        /// </summary>
        /// <value>The created object.</value>
        public IOdtDictionary CreatedObject { get; set; }

        /// <summary>
        /// Gets the empty collection.
        /// </summary>
        public static IStrictOption<IEnumerable<CreateByExampleCreatedObject>> EmptyCollection
        {
            // Returns a present but empty sequence, so callers can tell "nothing matched" apart
            // from NoneCollection's "no result at all". A new option is built on every read.
            get { return StrictOption.Some(Enumerable.Empty<CreateByExampleCreatedObject>()); }
        }

        /// <summary>
        /// Gets no collection.
        /// </summary>
        public static IStrictOption<IEnumerable<CreateByExampleCreatedObject>> NoneCollection
        {
            // Returns an absent option, which is distinct from EmptyCollection's present but empty
            // sequence. Callers that test IsNone treat only this one as "no result".
            get { return StrictOption.None<IEnumerable<CreateByExampleCreatedObject>>(); }
        }
    }
}
