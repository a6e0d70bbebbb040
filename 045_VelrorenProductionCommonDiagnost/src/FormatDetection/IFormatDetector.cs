/*
 * Declares the contract for a format detector. TryFormatMatch gets prefix bytes, the input stream,
 * a rewinder and a detector for nested formats. It answers with combinable FormatDetectorResponses
 * flags and gives a content type and a stream through out parameters.
 */
using System;
using System.IO;

namespace Velroren.Production.Common.Diagnostics.FormatDetection
{
    [Flags]
    public enum FormatDetectorResponses
    {
        None = 0,
        MatchedFormat = 1,
        NeedMorePrefixBytes = 2,
        StreamPostionIsUnchanged = 4
    }

    public interface IFormatDetector
    {
        string Name { get; }

        FormatDetectorResponses TryFormatMatch(
            byte[] prefixBytes,
            Stream inputStream,
            Func<Stream> inputRewinder,
            IFormatDetector engineForNestedFormats,
            IStatus status,
            out string contentType,
            out Stream formatStream);
    }
}
