using System.Linq;

namespace Velroren.Ocean.Core
{
	/// <summary>
	/// A simple implementation of <see cref="IDescription"/>.
	/// </summary>
    /// <since>2.0.1</since>
    public class DefaultDescription: IDescription
    {
        /// <summary>
        /// All three fields are readonly and set only in the constructor, so an instance never
        /// changes after construction.
        /// </summary>
        private readonly string description;
        private readonly string name;
        private readonly string shortDescription;

        /// <summary>
        /// Constructs an IDescription object from name, short description and description.
        /// </summary>
        public DefaultDescription(string name, string shortDescription, string description)
		{
			// Only the name is validated; the short and full descriptions may be null, which the
			// shorter constructors rely on.
			ArgumentValidation.CheckForEmptyString(name, "name");

			this.name = name;
			this.shortDescription = shortDescription;
			this.description = description;
        }
        
        /// <summary>
        /// Constructs an IDescription object from name and short description.
        /// </summary>
        public DefaultDescription(string name, string shortDescription)
            : this(name, shortDescription, null)
        {
        }
        
        /// <summary>
        /// Constructs an IDescription object with just the name.
        /// </summary>
        public DefaultDescription(string name)
            : this(name, null, null)
        {
        }

        /// <summary>
        /// Gets the full description
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            // This is null when the one- or two-argument constructor was used.
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// Gets the name of the item
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }
        }
        
        /// <summary>
        /// Gets the short description
        /// </summary>
        /// <value>The short description.</value>
        public string ShortDescription
        {
            get
            {
                return this.shortDescription;
            }
        }
    }
}
