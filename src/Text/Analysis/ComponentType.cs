namespace UiPath.Cognitive.Activities.Text.Analysis
{
    /// <summary>
    /// <p>Types of morphological components.</p>
    /// <para>The <c>Text Analyze</c> activity requires a component type as the input</para> 
    /// <list type="bullet">
    /// <item>
    /// <term><b>Named Entities</b></term>
    /// <description>Activity returns NamedEntities component</description>
    /// </item>
    /// <item>
    /// <term><b>Word Lemmas</b></term>
    /// <description>Activity returns WordLemmas component</description>
    /// </item>
    /// <item>
    /// <term><b>Parts Of Speech</b></term>
    /// <description>Activity returns PartsOfSpeech component</description>
    /// </item>
    /// <item>
    /// <term><b>None</b></term>
    /// <description>No component  given as input</description>
    /// </item>
    /// </list>
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// No component type
        /// </summary>
        None,

        /// <summary>
        /// Entities
        /// </summary>
        NamedEntities,

        /// <summary>
        /// Lemmas
        /// </summary>
        WordLemmas,

        /// <summary>
        /// Part of speech
        /// </summary>
        PartsOfSpeech = 4
    }
   
}
