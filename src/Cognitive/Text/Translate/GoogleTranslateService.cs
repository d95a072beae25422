using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Text.Translate
{
    /// <summary>
    /// Translates through Google Translate v2, at the address in GOOGLE_TRANSLATE_URL when it is
    /// set, else at the public one.
    /// </summary>
    public static class GoogleTranslateService
    {
        private const string PublicUrl = "https://translation.googleapis.com/language/translate/v2";

        /// <summary>
        /// Returns the translated text; a service error faults the task with the service's message.
        /// </summary>
        public static async Task<string> Translate(string key, string text, string sourceLanguage, string targetLanguage,
            CancellationToken cancellationToken)
        {
            var body = new Dictionary<string, string> { ["q"] = text, ["target"] = targetLanguage, ["format"] = "text" };
            if (!string.IsNullOrEmpty(sourceLanguage))
            {
                body["source"] = sourceLanguage;
            }
            var request = ServiceClient.Post(Environment.GetEnvironmentVariable("GOOGLE_TRANSLATE_URL"), PublicUrl,
                "?key=" + Uri.EscapeDataString(key ?? string.Empty), body);

            var result = new Result();
            var json = await ServiceClient.SendAsync(request, result, cancellationToken);
            if (result.Error != null)
            {
                throw new InvalidOperationException(result.Error);
            }
            return json.Field("data").Field("translations").Items(t => t.Field("translatedText").Text()).FirstOrDefault();
        }
    }
}
