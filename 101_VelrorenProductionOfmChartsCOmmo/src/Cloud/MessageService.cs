/*
 * Sends key-value messages to the cloud service as JSON posts and keeps the bearer token that
 * authorizes them. SendMessageToCloud logs on through a modal dialog when the shared instance has
 * no token. It then writes the token into the outgoing message, posts to a path built from the
 * service name and the message's Request value, and takes the next token from the reply.
 * SendAsyncMessageToCloud posts the same way with a token the caller passes in, and returns the
 * raw response.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using static Velroren.Production.Ofm.Common.OfmServices;

#endregion

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class MessageService
    {
        /// <summary>
        /// Lazy creation builds one instance per process, on first use of Instance.
        /// </summary>
        private static readonly Lazy<MessageService> Lazy = new Lazy<MessageService>(() => new MessageService());
        public static MessageService Instance => Lazy.Value;
        private string bearer { get; set; }
        /// <summary>
        /// Key under which the token travels, both in outgoing messages and in replies.
        /// </summary>
        private const string Bearer = "Bearer";

        /// <summary>
        /// Key whose value names the command; it becomes the last segment of the request path, so
        /// service A with Request B posts to /A/B.
        /// </summary>
        public const string Request = nameof(Request);

        private MessageService()
        {
            bearer = string.Empty;
        }

        /// <summary>
        /// Returns an empty message, never null, when logon fails, the post fails or the reply body
        /// is null.
        /// </summary>
        public MsMessage SendMessageToCloud(string service, MsMessage outMessage)
        {
            if (string.IsNullOrEmpty(bearer))
            {
                // Shows an arrow cursor while the logon dialog is open, then clears the override.
                Mouse.OverrideCursor = Cursors.Arrow;
                bearer = LogonToCloud();
                Mouse.OverrideCursor = null;
                if (string.IsNullOrEmpty(bearer))
                {
                    MessageBoxService.ShowErrorDialog("Unable to logon due to invalid credentials", "Logon error");
                    return new MsMessage();
                }
            }
            outMessage.Write(Bearer, bearer);
            var content = new StringContent(outMessage.WriteJson(), Encoding.UTF8, "application/json");

            var commandName = service + "/" + outMessage.Read(Request);
            var response = SendRequest(commandName, content);
            if (!response.IsSuccessStatusCode || response.Content == null)
            {
                // A failed call clears the bearer, as a reply without one does below, so the
                // next call logs on again.
                bearer = string.Empty;
                return new MsMessage();
            }
            var message = response.Content.ReadAsStringAsync();
            message.Wait();
            var responseJson = message.Result;
            if (responseJson == null) return new MsMessage();
            var retVal = new MsMessage(JsonConvert.DeserializeObject<SortedList<string, string>>(responseJson));
            // On every successful call, the token from the reply replaces the stored one.
            bearer = retVal.Read(Bearer);
            return retVal;
        }

        /// <summary>
        /// The bearer parameter hides the stored token. A logon here supplies this call's token,
        /// and LogonToCloud also stores it. Any token in the reply is left for the caller to read.
        /// A failed logon gives a 401 response.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsyncMessageToCloud(string service, MsMessage outMessage, string bearer)
        {
            if (string.IsNullOrEmpty(bearer))
            {
                bearer = LogonToCloud();
                if (string.IsNullOrEmpty(bearer))
                {
                    MessageBoxService.ShowErrorDialog("Unable to logon due to invalid credentials", "Logon error");
                    return new HttpResponseMessage(HttpStatusCode.Unauthorized);
                }
            }

            outMessage.Write(Bearer, bearer);
            var content = new StringContent(outMessage.WriteJson(), Encoding.UTF8, "application/json");

            var commandName = service + "/" + outMessage.Read(Request);
            return await SendRequestAsync(commandName, content);
        }

        /// <summary>
        /// Opens the logon dialog modally and posts the user name and password to the Logon
        /// endpoint only if the dialog closes with a true result. An exception, a non-success
        /// status, a body that is not a string dictionary, or a reply without a bearer all give an
        /// empty string, which callers treat as a failed logon.
        /// </summary>
        internal string LogonToCloud()
        {
            var UIContainer = new LogonDialog();

            UIContainer.ShowDialog();
            if (UIContainer.DialogResult != null && (bool)UIContainer.DialogResult)
            {
                // NetworkCredential is used only to read the dialog's password as plain text for
                // the request body.
                var passStr = new NetworkCredential(string.Empty, UIContainer.UserPassword);
                var pwd = passStr.Password;
                string requestStr = JsonConvert.SerializeObject(new Dictionary<string, string>()
                {
                    { Request,"Logon" },
                    {"Id",UIContainer.UserName },
                    {"Password",pwd}
                });

                using (var httpClient = HttpHelper.GetHttpClient())
                {
                    HttpResponseMessage postResponse;
                    try
                    {
                        // EnsureSuccessStatusCode throws on a non-success status, so the catch
                        // turns that status into a failed logon as well.
                        postResponse = httpClient.PostAsync("Logon", new StringContent(requestStr, Encoding.UTF8, "application/json")).Result;
                        postResponse.EnsureSuccessStatusCode();
                    }
                    catch
                    {
                        return string.Empty;
                    }
                    string contentStr;
                    using (var sr = new System.IO.StreamReader(postResponse.Content.ReadAsStreamAsync().Result, Encoding.UTF8))
                    {
                        contentStr = sr.ReadToEnd();
                    }
                    if (!(JsonConvert.DeserializeObject(contentStr, typeof(Dictionary<string, string>)) is Dictionary<string, string> responseDictionary)) return string.Empty;
                    if (responseDictionary.TryGetValue(Bearer, out var retVal))
                    {
                        bearer = retVal;
                        return retVal;
                    }
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Posts synchronously with a fresh client that has no decompression handler; the leading
        /// slash resolves the path from the root of the base address. Any exception, including one
        /// wrapped by Wait, becomes a 500 response whose reason phrase holds the message on a
        /// single line.
        /// </summary>
        private HttpResponseMessage SendRequest(string command, StringContent httpContent)
        {

            using (var httpClient = new HttpClient() { BaseAddress = HttpHelper.CloudUri })
            {
                HttpResponseMessage postResponse = null;
                try
                {
                    var task = httpClient.PostAsync("/" + command, httpContent);
                    task.Wait();
                    postResponse = task.Result;

                }
                catch (Exception ex)
                {
                    if (postResponse == null)
                    {
                        postResponse = new HttpResponseMessage();
                    }
                    postResponse.StatusCode = HttpStatusCode.InternalServerError;
                    postResponse.ReasonPhrase = "RestHttpClient.SendRequest failed: " + ex.Message.Replace('\r', ' ').Replace('\n', ' ');
                }

                return postResponse;
            }
        }

        private async Task<HttpResponseMessage> SendRequestAsync(string command, StringContent httpContent)
        {

            using (var httpClient = new HttpClient() { BaseAddress = HttpHelper.CloudUri })
            {
                HttpResponseMessage postResponse = null;
                try
                {
                    postResponse = await httpClient.PostAsync("/" + command, httpContent);
                    return postResponse;
                }
                catch (Exception ex)
                {
                    if (postResponse == null)
                    {
                        postResponse = new HttpResponseMessage();
                    }
                    postResponse.StatusCode = HttpStatusCode.InternalServerError;
                    postResponse.ReasonPhrase = "RestHttpClient.SendRequest failed: " + ex.Message.Replace('\r', ' ').Replace('\n', ' ');
                }

                return postResponse;
            }
        }
    }
}
