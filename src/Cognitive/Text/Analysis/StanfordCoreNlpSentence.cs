using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// One sentence of a CoreNLP server's answer; a token field whose annotator did not run reads
    /// as null.
    /// </summary>
    public class StanfordCoreNlpSentence
    {
        private readonly JsonElement sentence;

        internal StanfordCoreNlpSentence(JsonElement sentence)
        {
            this.sentence = sentence;
            var openie = sentence.Field("openie");
            this.OpenIE = openie.ValueKind == JsonValueKind.Array
                ? openie.Items(r => Tuple.Create(r.Field("subject").Text(), r.Field("relation").Text(), r.Field("object").Text()))
                : null;
        }

        /// <summary>
        /// (subject, relation, object) triples, or null when the openie annotator did not run.
        /// </summary>
        public List<Tuple<string, string, string>> OpenIE { get; }

        public List<Tuple<string, string>> GetNamedEntities()
        {
            return this.TokenPairs("ner");
        }

        public List<Tuple<string, string>> GetWordLemmas()
        {
            return this.TokenPairs("lemma");
        }

        public List<Tuple<string, string>> GetPartsOfSpeech()
        {
            return this.TokenPairs("pos");
        }

        /// <summary>
        /// (sentiment, sentimentValue), such as ("Positive", "3").
        /// </summary>
        public Tuple<string, string> GetSentenceSentiment()
        {
            return Tuple.Create(this.sentence.Field("sentiment").Text(), this.sentence.Field("sentimentValue").Text());
        }

        private List<Tuple<string, string>> TokenPairs(string field)
        {
            return this.sentence.Field("tokens").Items(t => Tuple.Create(t.Field("word").Text(), t.Field(field).Text()));
        }
    }
}
