/*
 * Represents a link to a node, identified by a Uri and a type, and fetches that node's properties
 * from the web service on demand. Two links are equal when their Ids have the same string form.
 * The hash code is computed once from the Id in the constructor.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    using DataModels.Public;
    using DataModels.Public.TypeSystem;

    using JetBrains.Annotations;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;

    /// <inheritdoc />
    internal class WebApiLink : IWebApiLink
    {
        private readonly IPipesimWebService _service;

        /// <summary>
        /// Cached from Id in the constructor; Id is only assigned there, so this value stays in
        /// step with it.
        /// </summary>
        private readonly int _hashCode;

        /// <inheritdoc />
        public global::System.Uri Id { get; private set; }

        /// <inheritdoc />
        public IWebApiType Type { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiLink"/> class.
        /// </summary>
        /// <param name="service">The PIPESIM web service.</param>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        public WebApiLink([NotNull] IPipesimWebService service, [NotNull] global::System.Uri id, [NotNull] IWebApiType type)
        {
            this._service = service;

            Id = id;
            Type = type;

            _hashCode = Id.GetHashCode();
        }

        /// <inheritdoc />
        public IStrictOption<IWebApiNode> Resolve(IStatus status)
        {
            // Each call goes back to the service; the result is not cached here, and the status is
            // passed through unchanged.
            return _service.GetNodeProperties(Id, status);
        }

        /// <inheritdoc />
        public override bool Equals(
            object obj)
        {
            // An object that is not an IWebApiLink, including null, becomes null here and so
            // compares unequal.
            return Equals(obj as IWebApiLink);
        }

        /// <inheritdoc />
        public bool Equals(
            IWebApiLink obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Type is not compared, so two links with the same Id but different types count as
            // equal.
            return Id.ToString() == obj.Id.ToString();
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _hashCode;
        }
    }
}
