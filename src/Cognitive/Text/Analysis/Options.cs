using System;
using System.Threading;

namespace UiPath.Cognitive.Text.Analysis
{
    /// <summary>
    /// What an engine needs for one request; a null or empty BaseServiceUrl means the service's
    /// public address.
    /// </summary>
    public class Options
    {
        public string Key { get; set; }

        public string BaseServiceUrl { get; set; }

        public Enum AnalysisType { get; set; }

        public CancellationToken CancelToken { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string ServiceVersion { get; set; }

        public string TextLanguage { get; set; }
    }
}
