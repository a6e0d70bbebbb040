/*
 * Pairs an error category with a message; ModelDownloadUpload collects these to report failures to
 * its callers.
 */
namespace Velroren.Production.Engineering.Model.Cloud
{
    public class PtsError
    {
        public PtsError(ErrorTypes errorType, string message)
        {
            ErrorMessage = message;
            ErrorType = errorType;
        }

        public ErrorTypes ErrorType { get; set; }

        public string ErrorMessage { get; set; }
    }
}
