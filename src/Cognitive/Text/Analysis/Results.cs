using System.Collections.Generic;

namespace UiPath.Cognitive.Text.Analysis
{
    public interface IResult
    {
        string Error { get; }

        string Language { get; }

        string RawResult { get; }
    }

    /// <summary>
    /// What every engine returns: the response body, and the service's message when it failed.
    /// </summary>
    public class Result : IResult
    {
        public string Error { get; set; }

        public string Language { get; set; }

        public string RawResult { get; set; }
    }

    public class GoogleResult : Result
    {
        public double? Polarity { get; set; }

        public double? Magnitude { get; set; }

        public IEnumerable<string> Sentences { get; set; }
    }

    public class MicrosoftResult : Result
    {
        public double? Sentiment { get; set; }

        public IEnumerable<string> KeyPhrases { get; set; }
    }

    public class IBMWatsonNluResult : Result
    {
        /// <summary>
        /// Pairs of category label and score.
        /// </summary>
        public IEnumerable<KeyValuePair<string, double>> Categories { get; set; }

        /// <summary>
        /// Pairs of concept text and relevance.
        /// </summary>
        public IEnumerable<KeyValuePair<string, double>> Concepts { get; set; }

        public IEnumerable<IBMEntity> Entities { get; set; }

        public IEnumerable<IBMKeyword> Keywords { get; set; }

        /// <summary>
        /// The document's sentiment score and label.
        /// </summary>
        public KeyValuePair<double, string> Sentiment { get; set; }
    }

    public class IBMEntity
    {
        public string Type { get; set; }

        public string Text { get; set; }

        public double Relevance { get; set; }
    }

    public class IBMKeyword
    {
        public string Text { get; set; }

        public double Relevance { get; set; }
    }

    public class StanfordCoreNlpResult : Result
    {
        public List<StanfordCoreNlpSentence> Sentences { get; set; }
    }
}
