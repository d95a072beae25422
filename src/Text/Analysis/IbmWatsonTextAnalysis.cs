/*
 * Text analysis activity for the IBM Watson engine, defaulting to Tone analysis, with no options
 * or outputs beyond the base class.
 */
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    public class IbmWatsonTextAnalysis : TextAnalysisActivity<IbmWatsonAnalysisTypes>
    {
        protected override Engine Engine => Engine.IbmWatson;
        
        public IbmWatsonTextAnalysis()
        {
            AnalysisType = IbmWatsonAnalysisTypes.Tone;
        }

        protected override Options GetOptions(System.Activities.AsyncCodeActivityContext context)
        {
            return new Options();
        }
    }
}
