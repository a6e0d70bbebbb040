/*
 * Internal start-up outcome; the default value is Success, the zero member.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server
{
    internal enum ServerStartUpStatus
    {
        Success,
        Failure
    }
}
