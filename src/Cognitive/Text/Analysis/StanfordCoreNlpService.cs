/*
 * Turns the analysis type flags into a CoreNLP annotator list, passes it with JSON output as
 * properties in the query, and posts the raw text to the configured server. Each returned sentence
 * becomes a StanfordCoreNlpSentence that reads its own fields on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// A Stanford CoreNLP server at the given address: the annotators the analysis type flags ask
    /// for, and the sentences it parsed.
    /// </summary>
    internal sealed class StanfordCoreNlpService : ITextService
    {
        /// <summary>
        /// The annotators each flag needs, in the order the pipeline runs them.
        /// </summary>
        private static readonly Tuple<StanfordCoreNlpAnalysisTypes, string>[] Annotators =
        {
            Tuple.Create(StanfordCoreNlpAnalysisTypes.Postagging, "pos"),
            Tuple.Create(StanfordCoreNlpAnalysisTypes.WordLemmas, "pos,lemma"),
            Tuple.Create(StanfordCoreNlpAnalysisTypes.NamedEntities, "pos,lemma,ner"),
            Tuple.Create(StanfordCoreNlpAnalysisTypes.OpenIE, "pos,lemma,depparse,natlog,openie"),
            Tuple.Create(StanfordCoreNlpAnalysisTypes.Sentiment, "parse,sentiment")
        };

        public IResult Analyze(string text, Options options)
        {
            var type = (StanfordCoreNlpAnalysisTypes)options.AnalysisType;
            var annotators = new List<string> { "tokenize", "ssplit" };
            // Steps follow the table's order; WordLemmas|Sentiment gives tokenize, ssplit, pos,
            // lemma, parse, sentiment, and None leaves only tokenize and ssplit.
            foreach (var step in Annotators.Where(a => type.HasFlag(a.Item1)))
            {
                annotators.AddRange(step.Item2.Split(','));
            }
            // Distinct drops annotators named by several flags, such as pos, keeping the first
            // occurrence and so the pipeline order.
            var properties = JsonSerializer.Serialize(new { annotators = string.Join(",", annotators.Distinct()), outputFormat = "json" });
            // A null TextLanguage sends an empty pipelineLanguage.
            var query = "/?properties=" + Uri.EscapeDataString(properties) +
                "&pipelineLanguage=" + Uri.EscapeDataString(options.TextLanguage ?? string.Empty);
            // There is no public address here, so the request goes to BaseServiceUrl; a null text
            // is posted as an empty body.
            var request = ServiceClient.Post(options.BaseServiceUrl, null, query, text ?? string.Empty);
            // Credentials are sent only when a Username is given.
            if (!string.IsNullOrEmpty(options.Username))
            {
                request.BasicAuth(options.Username, options.Password);
            }

            var result = new StanfordCoreNlpResult();
            var json = ServiceClient.Send(request, result, options.CancelToken);
            // A failed request leaves Sentences an empty list, with the message in Error.
            result.Sentences = json.Field("sentences").Items(s => new StanfordCoreNlpSentence(s));
            return result;
        }
    }
}
