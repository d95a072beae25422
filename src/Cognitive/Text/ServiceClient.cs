using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Text
{
    /// <summary>
    /// The one way the services are called: a POST, its answer read into a Result, and small
    /// readers for the JSON that comes back.
    /// </summary>
    internal static class ServiceClient
    {
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// A POST to baseUrl, or to publicUrl when baseUrl is null or empty, with pathAndQuery
        /// appended; a string body is sent as plain text, anything else as JSON.
        /// </summary>
        public static HttpRequestMessage Post(string baseUrl, string publicUrl, string pathAndQuery, object body)
        {
            var url = string.IsNullOrEmpty(baseUrl) ? publicUrl : baseUrl.TrimEnd('/');
            return new HttpRequestMessage(HttpMethod.Post, url + pathAndQuery)
            {
                Content = body is string text ? new StringContent(text) : JsonContent.Create(body)
            };
        }

        public static void BasicAuth(this HttpRequestMessage request, string username, string password)
        {
            var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
        }

        public static JsonElement Send(HttpRequestMessage request, Result result, CancellationToken cancelToken)
        {
            return SendAsync(request, result, cancelToken).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends the request and fills RawResult with the body, Language with its "language" field
        /// or the Content-Language header, and Error with the service's message on any failure but
        /// a cancellation, which is let through. Returns the parsed body, or an undefined element
        /// when the service failed.
        /// </summary>
        public static async Task<JsonElement> SendAsync(HttpRequestMessage request, Result result, CancellationToken cancelToken)
        {
            try
            {
                using (var response = await Http.SendAsync(request, cancelToken))
                {
                    result.RawResult = await response.Content.ReadAsStringAsync(cancelToken);
                    var json = Parse(result.RawResult);
                    result.Language = json.Field("language").Text() ?? response.Content.Headers.ContentLanguage.FirstOrDefault();
                    result.Error = ErrorMessage(json);
                    if (result.Error == null && !response.IsSuccessStatusCode)
                    {
                        result.Error = json.Field("message").Text() ??
                            (string.IsNullOrEmpty(result.RawResult) ? response.ReasonPhrase : result.RawResult);
                    }
                    return result.Error == null ? json : default(JsonElement);
                }
            }
            catch (Exception e) when (!cancelToken.IsCancellationRequested)
            {
                result.Error = e.Message;
                return default(JsonElement);
            }
        }

        public static JsonElement Field(this JsonElement element, string name)
        {
            return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value) ? value : default(JsonElement);
        }

        public static string Text(this JsonElement element)
        {
            return element.ValueKind == JsonValueKind.String ? element.GetString() : null;
        }

        public static double? Number(this JsonElement element)
        {
            return element.ValueKind == JsonValueKind.Number ? element.GetDouble() : (double?)null;
        }

        /// <summary>
        /// Reads each item of an array; anything that is not an array gives an empty list.
        /// </summary>
        public static List<T> Items<T>(this JsonElement element, Func<JsonElement, T> read)
        {
            return element.ValueKind == JsonValueKind.Array ? element.EnumerateArray().Select(read).ToList() : new List<T>();
        }

        private static JsonElement Parse(string body)
        {
            try
            {
                using (var document = JsonDocument.Parse(body))
                {
                    return document.RootElement.Clone();
                }
            }
            catch (JsonException)
            {
                return default(JsonElement);
            }
        }

        /// <summary>
        /// The message of an error body: Google's error.message, IBM's error or Microsoft's
        /// errors[0].message.
        /// </summary>
        private static string ErrorMessage(JsonElement json)
        {
            var error = json.Field("error");
            return error.Field("message").Text() ?? error.Text() ??
                json.Field("errors").Items(e => e.Field("message").Text()).FirstOrDefault();
        }
    }
}
