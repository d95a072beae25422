using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace Cognitive.Activities.Tests
{
    /// <summary>
    /// The service stand-in, started once on a free loopback port; Google Translate is pointed at
    /// it through GOOGLE_TRANSLATE_URL.
    /// </summary>
    public sealed class ServicesFixture : IDisposable
    {
        private readonly WebApplication app;

        public ServicesFixture()
        {
            this.app = CognitiveServices.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            this.app.Start();
            this.Url = this.app.Urls.First();
            Environment.SetEnvironmentVariable("GOOGLE_TRANSLATE_URL", this.Url + "/language/translate/v2");
        }

        public string Url { get; }

        public void Dispose()
        {
            this.app.DisposeAsync().AsTask().Wait();
        }
    }
}
