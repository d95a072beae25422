namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// The text analysis services that TextServiceProvider can reach.
    /// </summary>
    public enum Engine
    {
        GoogleCloud,
        MicrosoftAzure,
        IbmWatson,
        IbmWatsonNaturalLanguageUnderstanding,
        StanfordCoreNLP
    }
}
