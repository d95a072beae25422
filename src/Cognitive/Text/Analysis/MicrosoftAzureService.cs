/*
 * Sends one document with id "1" to the Text Analytics operation picked by the analysis type, with
 * the key in the subscription header, and reads the first returned document into a
 * MicrosoftResult.
 */
using System.Linq;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// Microsoft Text Analytics v2.0: language, key phrases or sentiment of one document.
    /// </summary>
    internal sealed class MicrosoftAzureService : ITextService
    {
        private const string PublicUrl = "https://westus.api.cognitive.microsoft.com/text/analytics/v2.0";

        public IResult Analyze(string text, Options options)
        {
            var type = (MicrosoftAnalysisTypes)options.AnalysisType;
            // Anything but Language or Sentiment, None included, goes to /keyPhrases.
            var path = type == MicrosoftAnalysisTypes.Language ? "/languages" : type == MicrosoftAnalysisTypes.Sentiment ? "/sentiment" : "/keyPhrases";
            var request = ServiceClient.Post(options.BaseServiceUrl, PublicUrl, path, new { documents = new[] { new { id = "1", text } } });
            request.Headers.Add("Ocp-Apim-Subscription-Key", options.Key);

            var result = new MicrosoftResult();
            // When the request failed or no document came back, document is undefined, so every
            // read below gives null or an empty list.
            var document = ServiceClient.Send(request, result, options.CancelToken).Field("documents").Items(d => d).FirstOrDefault();
            // Without a detected language, Language keeps what SendAsync already set from the body
            // or the Content-Language header.
            result.Language = document.Field("detectedLanguages").Items(l => l.Field("iso6391Name").Text()).FirstOrDefault() ?? result.Language;
            result.KeyPhrases = document.Field("keyPhrases").Items(p => p.Text());
            result.Sentiment = document.Field("score").Number();
            return result;
        }
    }
}
