using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Validation
{
    /// <summary>
    /// A validation issue reported by the server.
    /// </summary>
    public class ClientValidationIssue : IClientValidationIssue
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public ClientValidationIssue(string path, string message, string property, IWebApiLink context, IWebApiLink propOwner)
        {
            // Every argument is stored as given with no null checks, so any of these properties
            // can be null when the server omits the field.
            Path = path;
            Message = message;
            Property = property;
            PropertyOwner = propOwner;
            Context = context;
        }

        /// <summary>
        /// Path towards the property concerned by the issue
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// The message associated with the validation issue
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Name of the property the issue refers to, as sent by the server.
        /// </summary>
        public string Property { get; }

        /// <summary>
        /// Link to the object that owns the property, built from the "PropertyOwner" JSON entry.
        /// </summary>
        public IWebApiLink PropertyOwner { get; }

        /// <summary>
        /// Link to the root item of the issue, built from the "RootItem" JSON entry.
        /// </summary>
        public IWebApiLink Context { get; }
    }
}
