/*
 * Shared base for the text analysis activities, generic over each engine's analysis-type enum.
 * ExecuteAsyncWithResult reads the inputs and lets the subclass build an Options object through
 * GetOptions. It then adds the key, analysis type, cancellation token and service URL, and runs
 * the chosen engine's Analyze on a thread-pool thread. On completion TaskAsyncCodeActivity calls
 * OutputResult, which sets Error, Language and RawResult; subclasses call it first and then add
 * their own outputs.
 */
using System.Activities;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Analysis;

namespace UiPath.Cognitive.Activities.Text.Analysis
{
    public abstract class TextAnalysisActivity<T> : TaskAsyncCodeActivity<IResult>
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.ServiceUrlDisplayName))]
        [System.ComponentModel.DefaultValue(null)]
        public InArgument<string> ServiceUrl { get; set; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.TextDisplayName))]
        [RequiredArgument]
        public InArgument<string> Text { get; set; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.KeyDisplayName))]
        [RequiredArgument]
        public InArgument<string> Key { get; set; }

        [LocalizedCategory(nameof(Resources.Options))]
        [LocalizedDisplayName(nameof(Resources.AnalysisTypeDisplayName))]
        [RequiredArgument]
        public T AnalysisType { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.ErrorDisplayName))]
        public OutArgument<string> Error { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.LanguageDisplayName))]
        public OutArgument<string> Language { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.RawResultDisplayName))]
        public OutArgument<string> RawResult { get; set; }

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            var type = typeof(T);
            // Only enum types are checked: a selected value whose hash code is 0, as the
            // zero-valued member has, fails design-time validation.
            if (type.IsEnum && AnalysisType.GetHashCode() == 0)
            {
                metadata.AddValidationError(Resources.AnalysisValidationError);
            }
        }

        protected abstract Engine Engine { get; }
        
        protected override System.Threading.Tasks.Task<IResult> ExecuteAsyncWithResult(AsyncCodeActivityContext context,
            System.Threading.CancellationToken cancellationToken)
        {
            // All arguments are read here, on the workflow thread, because the activity context
            // cannot be used inside the background task.
            var text = Text.Get(context);
            var apiKey = Key.Get(context);
            var serviceUrl = ServiceUrl.Get(context);
            var options = GetOptions(context);
            // These assignments come after GetOptions and replace whatever the subclass put in
            // these four fields.
            options.Key = apiKey;
            // The as-cast yields null if T is not an enum.
            options.AnalysisType = AnalysisType as System.Enum;
            options.CancelToken = cancellationToken;
            options.BaseServiceUrl = serviceUrl;

            // Task.Run puts the engine call on a thread-pool thread; the token reaches the engine
            // only through options.CancelToken, not through Task.Run.
            return System.Threading.Tasks.Task.Run(() =>
            {
                return TextServiceProvider.GetEngine(Engine).Analyze(text, options);
            });
        }

        protected override void OutputResult(AsyncCodeActivityContext context, IResult result)
        {
            this.Error.Set(context, result.Error);
            this.Language.Set(context, result.Language);
            this.RawResult.Set(context, result.RawResult);
        }

        protected abstract Options GetOptions(AsyncCodeActivityContext context);
    }
}
