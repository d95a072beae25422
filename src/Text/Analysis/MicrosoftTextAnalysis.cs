/*
 * Azure text analysis activity. The base class runs the request, and this class adds key phrases
 * and, when the engine returned one, a sentiment score to the common outputs.
 */
using System.Activities;
using System.Collections.Generic;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    public class MicrosoftTextAnalysis : TextAnalysisActivity<MicrosoftAnalysisTypes>
    {
        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.SentimentDisplayName))]
        public OutArgument<double> Sentiment { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.KeyPhrasesDisplayName))]
        public OutArgument<IEnumerable<string>> KeyPhrases { get; set; }

        protected override Engine Engine => Engine.MicrosoftAzure;

        public MicrosoftTextAnalysis()
        {
            AnalysisType = MicrosoftAnalysisTypes.Keyphrases;
        }

        protected override void OutputResult(AsyncCodeActivityContext context, IResult result)
        {
            base.OutputResult(context, result);
            var microsoftResult = result as MicrosoftResult;

            // Key phrases are always copied, possibly as null, while Sentiment is nullable and
            // written only when present, leaving a bound variable untouched otherwise.
            KeyPhrases.Set(context, microsoftResult.KeyPhrases);

            if (microsoftResult.Sentiment.HasValue)
            {
                Sentiment.Set(context, microsoftResult.Sentiment);
            }
        }

        protected override Options GetOptions(AsyncCodeActivityContext context)
        {
            // Only the base-supplied settings are needed for this engine.
            return new Options();
        }
    }
}
