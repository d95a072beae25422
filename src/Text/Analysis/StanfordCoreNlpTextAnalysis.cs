/*
 * Activities for the Stanford CoreNLP engine. StanfordCoreNlpTextAnalysis sends text to a CoreNLP
 * server through the shared base and outputs the parsed sentences. Each StanfordCoreNlpSentence
 * can then be fed to three small synchronous activities, which extract named entities, lemmas or
 * part-of-speech tags, OpenIE triples, or a sentiment pair. Those three throw an exception when no
 * sentence is supplied.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    /// <summary>
    /// Returns one kind of per-word component, picked at design time by ComponentsType, as a list
    /// of string pairs.
    /// </summary>
    public class StanfordCoreNlpGetComponents : CodeActivity
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.SentenceDisplayName))]
        [RequiredArgument]
        public InArgument<StanfordCoreNlpSentence> Sentence { get; set; }

        [LocalizedCategory(nameof(Resources.Options))]
        [LocalizedDisplayName(nameof(Resources.ComponentsTypeDisplayName))]
        public ComponentType ComponentsType { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.ComponentsDisplayName))]
        [RequiredArgument]
        public OutArgument<List<Tuple<string, string>>> Components { get; set; }


        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            var type = ComponentsType.GetType();
            // If ComponentType is an enum, a value with hash code 0, such as its zero-valued
            // member, is reported as a design-time validation error before the workflow runs.
            if (type.IsEnum && ComponentsType.GetHashCode() == 0)
            {
                metadata.AddValidationError(Resources.ComponentsValidationError);
            }
        }

        public StanfordCoreNlpGetComponents()
        {
            ComponentsType = ComponentType.NamedEntities;
        }

        protected override void Execute(CodeActivityContext context)
        {
            // The exception's parameter name is the type name StanfordCoreNlpSentence, not the
            // argument name Sentence.
            var sentence = Sentence.Get(context) ?? throw new ArgumentNullException(nameof(StanfordCoreNlpSentence));

            var components = GetComponentsFromSentence(sentence, ComponentsType);

            Components.Set(context, components);
        }

        /// <summary>
        /// Dispatches on the component kind; a value matching none of the three cases returns the
        /// empty list created at the start, not null.
        /// </summary>
        private static List<Tuple<string, string>> GetComponentsFromSentence(StanfordCoreNlpSentence sentence, ComponentType type)
        {
            var components = new List<Tuple<string, string>>();
            switch (type)
            {
                case ComponentType.NamedEntities:
                    components = sentence.GetNamedEntities();
                    break;
                case ComponentType.WordLemmas:
                    components = sentence.GetWordLemmas();
                    break;
                case ComponentType.PartsOfSpeech:
                    components = sentence.GetPartsOfSpeech();
                    break;
            }
            return components;
        }
    }

    /// <summary>
    /// Exposes the sentence's OpenIE relations as string triples.
    /// </summary>
    public class StanfordCoreNlpGetOpenIE : CodeActivity
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.SentenceDisplayName))]
        [RequiredArgument]
        public InArgument<StanfordCoreNlpSentence> Sentence { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.OpenIERelationsDisplayName))]
        [RequiredArgument]
        public OutArgument<List<Tuple<string, string, string>>> OpenIERelations { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            var sentence = Sentence.Get(context) ?? throw new ArgumentNullException(nameof(StanfordCoreNlpSentence));

            // A sentence without OpenIE data throws InvalidOperationException with a localized
            // message instead of setting a null output.
            var results = sentence.OpenIE ?? throw new InvalidOperationException(Resources.OpenIENullException);

            OpenIERelations.Set(context, results);
        }
    }

    public class StanfordCoreNlpGetSentenceSentiment : CodeActivity
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.SentenceDisplayName))]
        [RequiredArgument]
        public InArgument<StanfordCoreNlpSentence> Sentence { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.SentimentDisplayName))]
        [RequiredArgument]
        public OutArgument<Tuple<string, string>> Sentiment { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            var sentence = Sentence.Get(context) ?? throw new ArgumentNullException(nameof(StanfordCoreNlpSentence));
            // The sentiment comes back as a pair of strings taken directly from the sentence.
            var sentiment = sentence.GetSentenceSentiment();
            Sentiment.Set(context, sentiment);
        }
    }

    public class StanfordCoreNlpTextAnalysis : TextAnalysisActivity<StanfordCoreNlpAnalysisTypes>
    {
        /// <summary>
        /// Hidden from the grid and preset in the constructor, so the base RequiredArgument on Key
        /// is met without user input.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Input))]
        [System.ComponentModel.Browsable(false)]
        public new InArgument<string> Key { get => base.Key; set => base.Key = value; }

        /// <summary>
        /// Redeclared as required and shown as the server address; it reads and writes the base
        /// property, so the base's ServiceUrl lookup sees the same argument.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.ServerAddressDisplayName))]
        [RequiredArgument]
        public new InArgument<string> ServiceUrl { get => base.ServiceUrl; set => base.ServiceUrl = value; }

        /// <summary>
        /// Optional credentials under their own category; when unset they are passed on as null.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Credentials))]
        [LocalizedDisplayName(nameof(Resources.UsernameDisplayName))]
        public InArgument<string> Username { get; set; }

        [LocalizedCategory(nameof(Resources.Credentials))]
        [LocalizedDisplayName(nameof(Resources.PasswordDisplayName))]
        public InArgument<string> Password { get; set; }

        /// <summary>
        /// Language of the input text, defaulting to "en"; it reaches the engine as
        /// Options.TextLanguage.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.LanguageDisplayName))]
        public InArgument<string> TextLang { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.SentencesDisplayName))]
        public OutArgument<List<StanfordCoreNlpSentence>> Sentences { get; set; }

        /// <summary>
        /// The inherited Language output is hidden here but still set by the base OutputResult.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.LanguageDisplayName))]
        [System.ComponentModel.Browsable(false)]
        public new OutArgument<string> Language { get => base.Language; set => base.Language = value; }

        protected override Engine Engine => Engine.StanfordCoreNLP;

        public StanfordCoreNlpTextAnalysis()
        {
            this.Key = "key";
            AnalysisType = StanfordCoreNlpAnalysisTypes.Postagging;
            this.TextLang = "en";
        }

        protected override void OutputResult(AsyncCodeActivityContext context, IResult result)
        {
            base.OutputResult(context, result);

            var stanfordResult = result as StanfordCoreNlpResult;

            // These sentences are the inputs for the three sentence activities above.
            Sentences.Set(context, stanfordResult.Sentences);
        }

        protected override Options GetOptions(AsyncCodeActivityContext context)
        {
            var username = Username.Get(context);
            var password = Password.Get(context);

            // BaseServiceUrl set here is overwritten by the base with the same ServiceUrl value,
            // since both read the one argument.
            return new Options
            {
                BaseServiceUrl = ServiceUrl.Get(context),
                Username = username,
                Password = password,
                TextLanguage = TextLang.Get(context),
            };
        }
    }
}
