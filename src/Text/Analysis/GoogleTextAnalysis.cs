/*
 * Google Cloud variant of the text analysis activity. The shared base sends the text to the
 * GoogleCloud engine, and this class copies the Google-specific scores and sentence list into its
 * own outputs after the common ones.
 */
using System.Activities;
using System.Collections.Generic;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    public class GoogleTextAnalysis : TextAnalysisActivity<GoogleAnalysisTypes>
    {
        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.PolarityDisplayName))]
        public OutArgument<double> Polarity { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.MagnitudeDisplayName))]
        public OutArgument<double> Magnitude { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.SentencesDisplayName))]
        public OutArgument<IEnumerable<string>> Sentences { get; set; }

        protected override Engine Engine => Engine.GoogleCloud;

        public GoogleTextAnalysis()
        {
            // Sets the default analysis type for a new activity; the base CacheMetadata still
            // flags a zero-valued choice.
            AnalysisType = GoogleAnalysisTypes.LanguageSentiment;
        }

        protected override void OutputResult(AsyncCodeActivityContext context, IResult result)
        {
            base.OutputResult(context, result);
            var googleResult = result as GoogleResult;

            // Polarity and Magnitude are nullable in the result; when absent the output is not
            // set, so a bound variable keeps its earlier value.
            if (googleResult.Polarity.HasValue)
            {
                Polarity.Set(context, googleResult.Polarity);
            }

            if (googleResult.Magnitude.HasValue)
            {
                Magnitude.Set(context, googleResult.Magnitude);
            }

            Sentences.Set(context, googleResult.Sentences);
        }

        protected override Options GetOptions(AsyncCodeActivityContext context)
        {
            // No engine-specific settings; the base fills in key, analysis type, token and service
            // URL afterwards.
            return new Options();
        }
    }
}
