/*
 * Downloads an image from a URL and turns the response stream into an image through the image
 * factory. Every failure becomes a null result.
 */
using Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;
using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.Layers
{
    public class WebImageFetcher : IWebImageFetcher
    {
        internal readonly IImageFactory ImageFactory;
        internal readonly IWebRequestStrategy WebRequestStrategy;
        private readonly IWebRequestExceptionReporter _exceptionReporter;

        public WebImageFetcher(IImageFactory imageFactory, IWebRequestStrategy webRequestStrategy, IWebRequestExceptionReporter exceptionReporter)
        {
            ImageFactory = imageFactory;
            WebRequestStrategy = webRequestStrategy;
            _exceptionReporter = exceptionReporter;
        }

        public IImageWrapper Fetch(Id id, string queryUrl)
        {
            try
            {
                // The response and its stream are both disposed as soon as Create returns, so the
                // factory must have finished reading the stream by then.
                using (var webResponse = WebRequestStrategy.Request(queryUrl))
                using (var responseStream = webResponse.GetResponseStream())
                {
                    return responseStream == null ? null : ImageFactory.Create(responseStream);
                }
            }
            catch (Exception e)
            {
                // Any exception, from the request or from decoding, is reported with the caller's
                // id when a reporter is given, and is then swallowed.
                if (_exceptionReporter != null)
                    _exceptionReporter.ReportException(id, e);

                return null;
            }
        }
    }
}
