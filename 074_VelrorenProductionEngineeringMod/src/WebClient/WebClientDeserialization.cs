/*
 * Fetches a response over HTTP with a client from an IWebClientFactory and turns the text into an
 * object of type T. The GET and POST entry points differ only in the delegate they pass to the
 * shared Deserialization helper. That helper creates the client, runs the request, and hands
 * non-blank text to DeserializationStrategy<T> as a UTF-8 byte stream.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Deserialization;


namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    public class WebClientDeserialization
    {
        public static T DeserializationByGetMethod<T>(IWebClientFactory factory, String url)
        {
            return Deserialization<T>(factory, (webClient) => webClient.DownloadString(url));
        }

        public static T DeserializationByPostMethod<T>(IWebClientFactory factory, String url, NameValueCollection collection)
        {
            return Deserialization<T>(factory, (webClient) => webClient.UploadStringByPost(url, collection));
        }

        private static T Deserialization<T>(IWebClientFactory factory, Func<IWebClient, String> httpFunc)
        {
            String jsonString;
            // The client is disposed when this block ends, including after the early return or a
            // thrown request error.
            using (var webClient = factory.Create())
            {
                jsonString = httpFunc(webClient);

                // Empty or whitespace-only responses yield default(T), so callers get null for
                // reference types rather than a deserializer error.
                if (String.IsNullOrWhiteSpace(jsonString))
                {
                    return default(T);
                }
                return DeserializationJsonString<T>(jsonString);
            }
        }

        private static T DeserializationJsonString<T>(String jsonResponse)
        {
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonResponse)))
            {
                var deserializer = new DeserializationStrategy<T>();
                                        
                return deserializer.Deserialize(memoryStream);
            }
        }
    }
}
