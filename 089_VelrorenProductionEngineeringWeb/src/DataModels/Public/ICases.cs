/*
 * Names a case, with the name wrapped in a strict option so it may be absent.
 */
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public interface ICases
    {
        IStrictOption<string> Name { get; set; }
    }
}
