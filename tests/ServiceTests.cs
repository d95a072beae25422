using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using UiPath.Cognitive.Activities.Text.Analysis;
using UiPath.Cognitive.Activities.Text.Translate;
using UiPath.Cognitive.Text.Analysis;
using Xunit;

namespace Cognitive.Activities.Tests
{
    /// <summary>
    /// One test a job, through the activities as the host runs them, against the service stand-in.
    /// </summary>
    public class ServiceTests : IClassFixture<ServicesFixture>
    {
        private readonly ServicesFixture services;

        public ServiceTests(ServicesFixture services)
        {
            this.services = services;
        }

        [Fact]
        public void GoogleGivesLanguageSentimentAndSentences()
        {
            var outputs = this.Analyze(new GoogleTextAnalysis(), "/v1/documents:annotateText", "The day is good. The food is great!");
            Assert.Equal("en", outputs["Language"]);
            Assert.Equal(1.0, outputs["Polarity"]);
            Assert.Equal(2.0, outputs["Magnitude"]);

            // Sentences are split after each run of . ! ?, and each sentence keeps its own end
            // mark.
            outputs = this.Analyze(new GoogleTextAnalysis { AnalysisType = GoogleAnalysisTypes.Sentences }, "/v1/documents:annotateText", "I hate rain. It is bad!");
            Assert.Equal(new[] { "I hate rain.", "It is bad!" }, (IEnumerable<string>)outputs["Sentences"]);

            // An empty document fails on the service side, and the message comes back in the Error
            // output instead of being thrown.
            outputs = this.Analyze(new GoogleTextAnalysis(), "/v1/documents:annotateText", "");
            Assert.Equal("The document is empty.", outputs["Error"]);
        }

        [Fact]
        public void MicrosoftFillsLanguageKeyPhrasesAndSentiment()
        {
            var path = "/text/analytics/v2.0";
            // le, les, et and est all come from the French common-word list, which makes the
            // language fr. Those same words are stop words, which leaves the five key phrases in
            // the order they first appear.
            var text = "Le chat est noir et les chiens sont bons.";
            Assert.Equal("fr", this.Analyze(new MicrosoftTextAnalysis { AnalysisType = MicrosoftAnalysisTypes.Language }, path, text)["Language"]);
            Assert.Equal(new[] { "chat", "noir", "chiens", "sont", "bons" }, (IEnumerable<string>)this.Analyze(new MicrosoftTextAnalysis(), path, text)["KeyPhrases"]);
            Assert.Equal(0.0, this.Analyze(new MicrosoftTextAnalysis { AnalysisType = MicrosoftAnalysisTypes.Sentiment }, path, "A sad, awful day.")["Sentiment"]);
        }

        [Fact]
        public void WatsonToneGivesTheTonesInTheRawResult()
        {
            // love counts once for joy and hate once for anger, so each gets half of the feeling
            // words and both tones appear in the JSON.
            var outputs = this.Analyze(new IbmWatsonTextAnalysis(), "/tone-analyzer/api/v3/tone", "I love it but I hate the noise.");
            Assert.Null(outputs["Error"]);
            Assert.Equal("en", outputs["Language"]);
            Assert.Contains("\"tone_id\":\"joy\"", (string)outputs["RawResult"]);
            Assert.Contains("\"tone_id\":\"anger\"", (string)outputs["RawResult"]);
        }

        [Fact]
        public void WatsonNluFillsKeywordsAndEntitiesAndReportsBadCredentials()
        {
            var path = "/natural-language-understanding/api/v1/analyze";
            // "we" and "is" are stop words. paris occurs twice and is the most frequent word, so
            // its relevance is 2/2 = 1.0, while visited and lovely each get 1/2.
            var text = "We visited Paris. Paris is lovely.";
            var keywords = (IEnumerable<IBMKeyword>)this.Analyze(NewNlu("pass", IbmWatsonNluAnalysisTypes.Keywords), path, text)["Keywords"];
            Assert.Equal(new[] { "visited", "paris", "lovely" }, keywords.Select(k => k.Text));
            Assert.Equal(1.0, keywords.Single(k => k.Text == "paris").Relevance);

            // Each sentence's first token is skipped when looking for names. Only the first Paris
            // counts, and Distinct would fold repeats anyway, which leaves a single entity.
            var entity = Assert.Single((IEnumerable<IBMEntity>)this.Analyze(NewNlu("pass", IbmWatsonNluAnalysisTypes.Entities), path, text)["Entities"]);
            Assert.Equal("Paris", entity.Text);

            var outputs = this.Analyze(NewNlu("", IbmWatsonNluAnalysisTypes.Entities), path, text);
            Assert.Equal("Unauthorized", outputs["Error"]);
        }

        [Fact]
        public void CoreNlpSentencesGiveComponentsTriplesAndSentiment()
        {
            var analysis = new StanfordCoreNlpTextAnalysis
            {
                AnalysisType = StanfordCoreNlpAnalysisTypes.WordLemmas | StanfordCoreNlpAnalysisTypes.OpenIE | StanfordCoreNlpAnalysisTypes.Sentiment
            };
            // An empty path sends the request to the fixture's base address.
            var sentences = (List<StanfordCoreNlpSentence>)this.Analyze(analysis, "", "Hello there. The dogs visited a good house.")["Sentences"];
            Assert.Equal(2, sentences.Count);
            var sentence = new Dictionary<string, object> { ["Sentence"] = sentences[1] };

            // The tokens of the second sentence are The, dogs, visited, a, good, house and the
            // full stop. dogs loses its plural s, giving dog. visited is longer than four letters
            // and ends in ed, giving visit.
            var lemmas = (List<Tuple<string, string>>)WorkflowInvoker.Invoke(new StanfordCoreNlpGetComponents { ComponentsType = ComponentType.WordLemmas }, sentence)["Components"];
            Assert.Equal(Tuple.Create("dogs", "dog"), lemmas[1]);
            Assert.Equal(Tuple.Create("visited", "visit"), lemmas[2]);

            // This activity and the lemma and sentiment ones read only the sentence object they
            // are given, so they need no ServiceUrl or Key.
            var triples = (List<Tuple<string, string, string>>)WorkflowInvoker.Invoke(new StanfordCoreNlpGetOpenIE(), sentence)["OpenIERelations"];
            Assert.Equal(Tuple.Create("The dogs", "visited", "a good house"), Assert.Single(triples));

            var sentiment = WorkflowInvoker.Invoke(new StanfordCoreNlpGetSentenceSentiment(), sentence)["Sentiment"];
            Assert.Equal(Tuple.Create("Positive", "3"), sentiment);

            // Only part-of-speech tags are requested, so the sentence carries no OpenIE results
            // and asking for them throws.
            analysis = new StanfordCoreNlpTextAnalysis { AnalysisType = StanfordCoreNlpAnalysisTypes.Postagging };
            sentences = (List<StanfordCoreNlpSentence>)this.Analyze(analysis, "", "The dogs visited a house.")["Sentences"];
            var error = Assert.Throws<InvalidOperationException>(() =>
                WorkflowInvoker.Invoke(new StanfordCoreNlpGetOpenIE(), new Dictionary<string, object> { ["Sentence"] = sentences[0] }));
            Assert.Equal("Null object encountered while attempting to get OpenIE results.", error.Message);
        }

        [Fact]
        public void GoogleTranslatesAndFailsWithTheServiceMessage()
        {
            var inputs = new Dictionary<string, object> { ["Text"] = "Hello, the dog is good.", ["Key"] = "key", ["TargetLanguage"] = "de" };
            Assert.Equal("Hallo, der hund ist gut.", WorkflowInvoker.Invoke(new GoogleTextTranslate(), inputs)["Output"]);

            // With an empty key, translation throws the service's message as an
            // InvalidOperationException instead of returning an error output.
            inputs["Key"] = "";
            var error = Assert.Throws<InvalidOperationException>(() => WorkflowInvoker.Invoke(new GoogleTextTranslate(), inputs));
            Assert.Equal("The request is missing a valid API key.", error.Message);
        }

        private static IbmWatsonNluTextAnalysis NewNlu(string password, IbmWatsonNluAnalysisTypes type)
        {
            return new IbmWatsonNluTextAnalysis { Username = "user", Password = password, AnalysisType = type };
        }

        private IDictionary<string, object> Analyze(Activity activity, string path, string text)
        {
            var inputs = new Dictionary<string, object> { ["Text"] = text, ["Key"] = "key", ["ServiceUrl"] = this.services.Url + path };
            return WorkflowInvoker.Invoke(activity, inputs);
        }
    }
}
