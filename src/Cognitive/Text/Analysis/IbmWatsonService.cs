namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// IBM Watson Tone Analyzer v3: the tones stay in the raw result.
    /// </summary>
    internal sealed class IbmWatsonService : ITextService
    {
        private const string PublicUrl = "https://gateway.watsonplatform.net/tone-analyzer/api/v3/tone";

        public IResult Analyze(string text, Options options)
        {
            var request = ServiceClient.Post(options.BaseServiceUrl, PublicUrl, "?version=2017-09-21", new { text });
            request.BasicAuth("apikey", options.Key);

            var result = new Result();
            ServiceClient.Send(request, result, options.CancelToken);
            return result;
        }
    }
}
