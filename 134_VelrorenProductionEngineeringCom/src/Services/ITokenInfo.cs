namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// The token of the signed-in user and how it was obtained.
    /// </summary>
    public interface ITokenInfo
    {
        string Token { get; }
        string Email { get; }
        string DataPartitionId { get; }
        long SessionExpiresIn { get; }
        string FailureMessage { get; }
        bool TokenRetrievedSuccessfully { get; }
    }
}
