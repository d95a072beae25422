using System;

namespace UiPath.Cognitive.Text.Analysis
{
    // Each type starts with None = 0, which the activities report as "no analysis type selected".

    public enum GoogleAnalysisTypes
    {
        None,
        LanguageSentiment,
        Sentences
    }

    public enum MicrosoftAnalysisTypes
    {
        None,
        Language,
        Keyphrases,
        Sentiment
    }

    public enum IbmWatsonAnalysisTypes
    {
        None,
        Tone
    }

    public enum IbmWatsonNluAnalysisTypes
    {
        None,
        Categories,
        Concepts,
        Emotion,
        Entities,
        Keywords,
        Sentiment
    }

    /// <summary>
    /// CoreNLP annotators to run; the first three share their values with ComponentType.
    /// </summary>
    [Flags]
    public enum StanfordCoreNlpAnalysisTypes
    {
        None = 0,
        NamedEntities = 1,
        WordLemmas = 2,
        Postagging = 4,
        OpenIE = 8,
        Sentiment = 16
    }
}
