/*
 * Maps each Engine value to a new instance of its ITextService, whose Analyze sends one request
 * and returns the answer as an IResult.
 */
using System;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// A text analysis service: one request for the text, answered as an IResult.
    /// </summary>
    public interface ITextService
    {
        /// <summary>
        /// The implementations report a failed request in the result's Error rather than by
        /// throwing.
        /// </summary>
        IResult Analyze(string text, Options options);
    }

    public static class TextServiceProvider
    {
        public static ITextService GetEngine(Engine engine)
        {
            switch (engine)
            {
                case Engine.GoogleCloud:
                    return new GoogleCloudService();
                case Engine.MicrosoftAzure:
                    return new MicrosoftAzureService();
                case Engine.IbmWatson:
                    return new IbmWatsonService();
                case Engine.IbmWatsonNaturalLanguageUnderstanding:
                    return new IbmWatsonNluService();
                case Engine.StanfordCoreNLP:
                    return new StanfordCoreNlpService();
                default:
                    // A value outside the enum, such as (Engine)99, throws.
                    throw new ArgumentOutOfRangeException(nameof(engine));
            }
        }
    }
}
