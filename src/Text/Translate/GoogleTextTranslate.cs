/*
 * Translates text with Google Translate. ExecuteAsyncWithResult reads the key, text and languages
 * and returns the service's task directly, and when it completes the translated string is written
 * to Output.
 */
using System.Activities;
using UiPath.Cognitive.Activities.Properties;
using UiPath.Cognitive.Text.Translate;

namespace UiPath.Cognitive.Activities.Text.Translate
{
    public class GoogleTextTranslate : TaskAsyncCodeActivity<string>
    {
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.TextDisplayName))]
        [RequiredArgument]
        public InArgument<string> Text { get; set; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.KeyDisplayName))]
        [RequiredArgument]
        public InArgument<string> Key { get; set; }

        /// <summary>
        /// Optional; when unset, null is passed to the service as the origin language.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.SourceLanguageDisplayName))]
        public InArgument<string> SourceLanguage { get; set; }

        [LocalizedCategory(nameof(Resources.Input))]
        [LocalizedDisplayName(nameof(Resources.TargetLanguageDisplayName))]
        [RequiredArgument]
        public InArgument<string> TargetLanguage { get; set; }

        [LocalizedCategory(nameof(Resources.Output))]
        [LocalizedDisplayName(nameof(Resources.OutputDisplayName))]
        public OutArgument<string> Output { get; set; }

        public GoogleTextTranslate()
        {
            // Defaults the target to "en" so the required TargetLanguage is filled for a new
            // activity.
            this.TargetLanguage = "en";
        }

        protected override System.Threading.Tasks.Task<string> ExecuteAsyncWithResult(AsyncCodeActivityContext context,
            System.Threading.CancellationToken cancellationToken)
        {
            var apiKey = Key.Get(context);

            var text = Text.Get(context);
            var originLanguage = SourceLanguage.Get(context);
            var targetLanguage = TargetLanguage.Get(context);

            // The task is returned without Task.Run, and the cancellation token from BeginExecute
            // is handed straight to the service call.
            return GoogleTranslateService.Translate(apiKey, text, originLanguage, targetLanguage, cancellationToken);
        }

        protected override void OutputResult(AsyncCodeActivityContext context, string result)
        {
            // Runs from EndExecute only when the task finished without fault or cancellation.
            this.Output.Set(context, result);
        }
    }
}
