/*
 * Text analysis activity for the IBM Watson NLU engine, which takes a username and password as
 * required inputs. The inherited Key input is redeclared, hidden from the property grid and filled
 * with a fixed value, so the base RequiredArgument check passes. GetOptions carries the
 * credentials and optional service version into the request. OutputResult copies categories,
 * concepts, entities, keywords and the sentiment pair out of the engine's result.
 */
using System.Activities;
using System.Collections.Generic;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    public class IbmWatsonNluTextAnalysis : TextAnalysisActivity<IbmWatsonNluAnalysisTypes>
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [System.ComponentModel.Browsable(false)]
        public new InArgument<string> Key { get => base.Key; set => base.Key = value; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.UsernameDisplayName))]
        [RequiredArgument]
        public InArgument<string> Username { get; set; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.PasswordDisplayName))]
        [RequiredArgument]
        public InArgument<string> Password { get; set; }

        /// <summary>
        /// DefaultValue(null) marks an empty version as the designer default; the value is passed
        /// on unchanged, null included.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.ServiceVersionDisplayName))]
        [System.ComponentModel.DefaultValue(null)]
        public InArgument<string> ServiceVersion { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.CategoriesDisplayName))]
        public OutArgument<IEnumerable<KeyValuePair<string, double>>> Categories { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.ConceptsDisplayName))]
        public OutArgument<IEnumerable<KeyValuePair<string, double>>> Concepts { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.EntitiesDisplayName))]
        public OutArgument<IEnumerable<IBMEntity>> Entities { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.KeywordsDisplayName))]
        public OutArgument<IEnumerable<IBMKeyword>> Keywords { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.SentimentDisplayName))]
        public OutArgument<KeyValuePair<double, string>> Sentiment { get; set; }

        protected override Engine Engine => Engine.IbmWatsonNaturalLanguageUnderstanding;
        
        public IbmWatsonNluTextAnalysis()
        {
            this.Key = "key";
            AnalysisType = IbmWatsonNluAnalysisTypes.Emotion;
        }

        protected override void OutputResult(AsyncCodeActivityContext context, IResult result)
        {
            // Sets the shared Error, Language and RawResult outputs before the NLU-specific ones.
            base.OutputResult(context, result);

            var ibmResult = result as IBMWatsonNluResult;

            // These five outputs are set unconditionally, so a null collection in the result
            // overwrites the bound variable with null.
            Categories.Set(context, ibmResult.Categories);
            Concepts.Set(context, ibmResult.Concepts);
            Entities.Set(context, ibmResult.Entities);
            Keywords.Set(context, ibmResult.Keywords);
            Sentiment.Set(context, ibmResult.Sentiment);
        }

        protected override Options GetOptions(AsyncCodeActivityContext context)
        {
            var username = Username.Get(context);
            var password = Password.Get(context);
            var version = ServiceVersion.Get(context);
           // Key, AnalysisType, CancelToken and BaseServiceUrl are left out because the base
           // overwrites them on this object right after this call.
           return new Options
           {
               Username = username,
               Password = password,
               ServiceVersion = version
           };
        }

    }
}
