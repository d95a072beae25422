using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using UiPath.Cognitive.Activities;
using UiPath.Cognitive.Activities.Text.Analysis;
using UiPath.Cognitive.Text.Analysis;
using Xunit;

namespace Cognitive.Activities.Tests
{
    /// <summary>
    /// What the host does with the activities before and around a service call.
    /// </summary>
    public class HostTests
    {
        [Fact]
        public void UnselectedTypesAndUnsetInputsAreReported()
        {
            // AnalysisType None and a missing Text input both end up in one exception. The invoker
            // gathers every validation error before it throws.
            var analysis = new GoogleTextAnalysis { AnalysisType = GoogleAnalysisTypes.None };
            var error = Assert.Throws<InvalidWorkflowException>(() =>
                WorkflowInvoker.Invoke(analysis, new Dictionary<string, object> { ["Key"] = "key" }));
            Assert.Contains("AnalysisType argument cannot be null.", error.Message);
            Assert.Contains("'Text'", error.Message);

            var components = new StanfordCoreNlpGetComponents { ComponentsType = ComponentType.None };
            // A null input dictionary is accepted, so every argument stays unset.
            error = Assert.Throws<InvalidWorkflowException>(() => WorkflowInvoker.Invoke(components, null));
            Assert.Contains("ComponentsType argument cannot be null.", error.Message);
        }

        [Fact]
        public void DesignerShowsTheResourceTexts()
        {
            var property = TypeDescriptor.GetProperties(typeof(StanfordCoreNlpTextAnalysis))["ServiceUrl"];
            Assert.Equal("Server Address", property.DisplayName);
            Assert.Equal("Input", property.Category);
            Assert.Equal("Raw Result", TypeDescriptor.GetProperties(typeof(GoogleTextAnalysis))["RawResult"].DisplayName);
            Assert.Equal("Source Language", new LocalizedDescriptionAttribute("SourceLanguageDisplayName").Description);
        }

        [Fact]
        public void TimeoutCancelsAnAnalysisThatGetsNoAnswer()
        {
            // Port 0 lets the system choose a free port. The listener never accepts or answers, so
            // the request waits with no reply.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var inputs = new Dictionary<string, object>
                {
                    ["Text"] = "Hello.",
                    ["Key"] = "key",
                    ["ServiceUrl"] = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}"
                };
                // After one second the invoker asks the activity to cancel. It throws
                // TimeoutException only if the context then ends as canceled.
                Assert.Throws<TimeoutException>(() =>
                    WorkflowInvoker.Invoke(new GoogleTextAnalysis(), inputs, TimeSpan.FromSeconds(1)));
            }
            finally
            {
                // Stopping in finally frees the port even when the assertion fails.
                listener.Stop();
            }
        }
    }
}
