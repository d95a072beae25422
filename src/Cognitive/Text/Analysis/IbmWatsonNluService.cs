/*
 * Sends one NLU analyze request with Basic credentials and a single feature named after the
 * analysis type, then reads every feature's fields from the answer into an IBMWatsonNluResult.
 * Fields of features that were not asked for come back empty or zero.
 */
using System;
using System.Collections.Generic;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// IBM Watson Natural Language Understanding v1: one feature a request, named after the analysis
    /// type; emotion stays in the raw result.
    /// </summary>
    internal sealed class IbmWatsonNluService : ITextService
    {
        private const string PublicUrl = "https://gateway.watsonplatform.net/natural-language-understanding/api/v1/analyze";

        public IResult Analyze(string text, Options options)
        {
            // Without a ServiceVersion, the API version "2017-02-27" goes in the query.
            var version = string.IsNullOrEmpty(options.ServiceVersion) ? "2017-02-27" : options.ServiceVersion;
            // The feature is the enum member's name in lower case, so Keywords becomes "keywords"
            // and None becomes "none".
            var feature = options.AnalysisType.ToString().ToLowerInvariant();
            // new object() serializes as {}, the empty options object that turns a feature on.
            var body = new { text, features = new Dictionary<string, object> { [feature] = new object() } };
            var request = ServiceClient.Post(options.BaseServiceUrl, PublicUrl, "?version=" + Uri.EscapeDataString(version), body);
            request.BasicAuth(options.Username, options.Password);

            var result = new IBMWatsonNluResult();
            var json = ServiceClient.Send(request, result, options.CancelToken);
            // All five collections are read whatever was asked for; unrequested ones, and those on
            // a failed request, are empty lists, and a missing score or relevance counts as 0.
            result.Categories = json.Field("categories").Items(c => new KeyValuePair<string, double>(c.Field("label").Text(), c.Field("score").Number() ?? 0));
            result.Concepts = json.Field("concepts").Items(c => new KeyValuePair<string, double>(c.Field("text").Text(), c.Field("relevance").Number() ?? 0));
            result.Entities = json.Field("entities").Items(e => new IBMEntity
            {
                Type = e.Field("type").Text(),
                Text = e.Field("text").Text(),
                Relevance = e.Field("relevance").Number() ?? 0
            });
            result.Keywords = json.Field("keywords").Items(k => new IBMKeyword
            {
                Text = k.Field("text").Text(),
                Relevance = k.Field("relevance").Number() ?? 0
            });
            // Without a sentiment answer, Sentiment is (0, null).
            var sentiment = json.Field("sentiment").Field("document");
            result.Sentiment = new KeyValuePair<double, string>(sentiment.Field("score").Number() ?? 0, sentiment.Field("label").Text());
            return result;
        }
    }
}
