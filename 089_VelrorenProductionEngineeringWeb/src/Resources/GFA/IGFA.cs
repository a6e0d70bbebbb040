using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.Resources.GFA
{
    /// <summary>
    /// Interface wrapper for node objecct
    /// </summary>
    public interface IGFA
    {
        /// <summary>
        /// Id.
        /// </summary>
        IStrictOption<string> Id { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        IStrictOption<string> Type { get; set; }

        /// <summary>
        /// GFA.
        /// </summary>
        IStrictOption<string> GFA { get; set; }
    }
}
