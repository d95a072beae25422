/*
 * Builds one annotateText request that asks Google for either syntax or document sentiment, sends
 * it through ServiceClient with the key in the query, and reads the answer into a GoogleResult.
 * Sentiment fills Polarity and Magnitude, and syntax fills Sentences; a field the answer lacks
 * stays null or empty.
 */
using System;
using System.Collections.Generic;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// Google Cloud Natural Language: document sentiment, or the sentences through syntax analysis.
    /// </summary>
    internal sealed class GoogleCloudService : ITextService
    {
        private const string PublicUrl = "https://language.googleapis.com/v1/documents:annotateText";

        public IResult Analyze(string text, Options options)
        {
            // Every analysis type but Sentences, including None and LanguageSentiment, asks for
            // document sentiment.
            var feature = (GoogleAnalysisTypes)options.AnalysisType == GoogleAnalysisTypes.Sentences ? "extractSyntax" : "extractDocumentSentiment";
            var body = new
            {
                document = new { type = "PLAIN_TEXT", content = text },
                features = new Dictionary<string, bool> { [feature] = true },
                encodingType = "UTF8"
            };
            var request = ServiceClient.Post(options.BaseServiceUrl, PublicUrl, "?key=" + Uri.EscapeDataString(options.Key ?? string.Empty), body);

            var result = new GoogleResult();
            // On a failed request json is undefined, so each Field read gives null and Sentences
            // an empty list.
            var json = ServiceClient.Send(request, result, options.CancelToken);
            var sentiment = json.Field("documentSentiment");
            result.Polarity = sentiment.Field("score").Number();
            result.Magnitude = sentiment.Field("magnitude").Number();
            result.Sentences = json.Field("sentences").Items(s => s.Field("text").Field("content").Text());
            return result;
        }
    }
}
