// Stand-in of the outside text services that the activities call: Google Natural Language and
// Translate, Microsoft Text Analytics, IBM Watson Tone Analyzer and NLU, and a Stanford CoreNLP
// server, all on one address, at the paths the real services have. Every answer is computed from
// the request by the rules in TextRules; errors come in the bodies that each service sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CognitiveServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            app.MapPost("/v1/documents:annotateText", (HttpRequest request, JsonElement body) => AnnotateText(request, body));
            app.MapPost("/language/translate/v2", (HttpRequest request, JsonElement body) => Translate(request, body));
            app.MapPost("/text/analytics/v2.0/{operation}", (HttpRequest request, string operation, JsonElement body) => TextAnalytics(request, operation, body));
            app.MapPost("/tone-analyzer/api/v3/tone", (HttpRequest request, JsonElement body) => Tone(request, body));
            app.MapPost("/natural-language-understanding/api/v1/analyze", (HttpRequest request, JsonElement body) => Understand(request, body));
            app.MapPost("/", async (HttpRequest request) => CoreNlp(request, await new StreamReader(request.Body).ReadToEndAsync()));
            return app;
        }

        private static IResult AnnotateText(HttpRequest request, JsonElement body)
        {
            var text = body.GetProperty("document").GetProperty("content").GetString();
            var error = GoogleCheck(request, text);
            if (error != null)
            {
                return error;
            }
            var answer = new Dictionary<string, object>
            {
                ["sentences"] = TextRules.Sentences(text).Select(s => new { text = new { content = s } }),
                ["language"] = TextRules.Language(text)
            };
            if (body.GetProperty("features").TryGetProperty("extractDocumentSentiment", out var sentiment) && sentiment.GetBoolean())
            {
                answer["documentSentiment"] = new { score = TextRules.Score(text), magnitude = TextRules.Magnitude(text) };
            }
            return Results.Json(answer);
        }

        private static IResult Translate(HttpRequest request, JsonElement body)
        {
            var text = body.GetProperty("q").GetString();
            var error = GoogleCheck(request, text);
            if (error != null)
            {
                return error;
            }
            var translation = new Dictionary<string, string>();
            var source = body.TryGetProperty("source", out var given) ? given.GetString() : translation["detectedSourceLanguage"] = TextRules.Language(text);
            translation["translatedText"] = TextRules.Translate(text, source, body.GetProperty("target").GetString());
            return Results.Json(new { data = new { translations = new[] { translation } } });
        }

        private static IResult GoogleCheck(HttpRequest request, string text)
        {
            // Any non-empty key passes in this stub, unlike Google, which checks the key it is
            // given.
            var key = (string)request.Query["key"];
            var failure = string.IsNullOrEmpty(key) ? (403, "The request is missing a valid API key.") :
                string.IsNullOrWhiteSpace(text) ? (400, "The document is empty.") : (0, null);
            return failure.Item2 == null ? null : Results.Json(new { error = new { code = failure.Item1, message = failure.Item2 } }, statusCode: failure.Item1);
        }

        private static IResult TextAnalytics(HttpRequest request, string operation, JsonElement body)
        {
            // Any non-empty subscription key passes here, whereas the real service checks it.
            if (string.IsNullOrEmpty(request.Headers["Ocp-Apim-Subscription-Key"]))
            {
                return Results.Json(new { statusCode = 401, message = "Access denied due to invalid subscription key." }, statusCode: 401);
            }
            var documents = new List<object>();
            var errors = new List<object>();
            foreach (var document in body.GetProperty("documents").EnumerateArray())
            {
                var id = document.GetProperty("id").GetString();
                var text = document.GetProperty("text").GetString();
                if (string.IsNullOrWhiteSpace(text))
                {
                    errors.Add(new { id, message = "Document text is empty." });
                }
                else if (operation == "languages")
                {
                    // The detected language always scores 1.0 here, where the real service reports
                    // its confidence.
                    documents.Add(new { id, detectedLanguages = new[] { new { iso6391Name = TextRules.Language(text), score = 1.0 } } });
                }
                else if (operation == "keyPhrases")
                {
                    documents.Add(new { id, keyPhrases = TextRules.Keywords(text).Select(k => k.Word) });
                }
                else if (operation == "sentiment")
                {
                    documents.Add(new { id, score = (TextRules.Score(text) + 1) / 2 });
                }
                else
                {
                    return Results.NotFound();
                }
            }
            return Results.Json(new { documents, errors });
        }

        private static IResult Tone(HttpRequest request, JsonElement body)
        {
            var text = body.GetProperty("text").GetString();
            var error = IbmCheck(request, text, true);
            if (error != null)
            {
                return error;
            }
            var emotions = TextRules.Emotions(text);
            var tones = new[] { ("joy", emotions.Joy), ("sadness", emotions.Sadness), ("anger", emotions.Anger) }
                .Where(t => t.Item2 > 0)
                .Select(t => new { score = t.Item2, tone_id = t.Item1, tone_name = char.ToUpper(t.Item1[0]) + t.Item1.Substring(1) });
            request.HttpContext.Response.Headers.ContentLanguage = TextRules.Language(text);
            return Results.Json(new { document_tone = new { tones } });
        }

        private static IResult Understand(HttpRequest request, JsonElement body)
        {
            var text = body.GetProperty("text").GetString();
            var error = IbmCheck(request, text, false);
            if (error != null)
            {
                return error;
            }
            var keywords = TextRules.Keywords(text);
            var names = TextRules.Names(text);
            var score = TextRules.Score(text);
            var emotions = TextRules.Emotions(text);
            var answer = new Dictionary<string, object> { ["language"] = TextRules.Language(text) };
            foreach (var feature in body.GetProperty("features").EnumerateObject().Select(f => f.Name))
            {
                // Concept and entity relevance is always 1.0 and every entity type "Misc" in this
                // stub, unlike IBM, which ranks and classifies them.
                answer[feature] = feature switch
                {
                    "categories" => keywords.Take(1).Select(k => new { label = "/" + k.Word, score = k.Relevance }),
                    "concepts" => names.Select(n => new { text = n, relevance = 1.0 }),
                    "emotion" => new { document = new { emotion = new { joy = emotions.Joy, sadness = emotions.Sadness, anger = emotions.Anger } } },
                    "entities" => names.Select(n => new { type = "Misc", text = n, relevance = 1.0 }),
                    "keywords" => keywords.Select(k => new { text = k.Word, relevance = k.Relevance }),
                    "sentiment" => new { document = new { score, label = TextRules.Label(score) } },
                    _ => null
                };
            }
            return Results.Json(answer);
        }

        /// <summary>
        /// IBM's answer to missing credentials or text; the Tone Analyzer's user is always "apikey".
        /// </summary>
        private static IResult IbmCheck(HttpRequest request, string text, bool apikey)
        {
            var header = AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var auth) && auth.Scheme == "Basic"
                ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Parameter ?? string.Empty)).Split(':', 2) : new string[0];
            // Any non-empty user and password pass here, whereas IBM checks the credentials.
            var authorized = header.Length == 2 && header[0].Length > 0 && header[1].Length > 0 && (!apikey || header[0] == "apikey");
            var failure = !authorized ? (401, "Unauthorized") : string.IsNullOrWhiteSpace(text) ? (422, "No text given") : (0, null);
            return failure.Item2 == null ? null : Results.Json(new { code = failure.Item1, error = failure.Item2 }, statusCode: failure.Item1);
        }

        /// <summary>
        /// Answers the annotators named in the properties, each with its own fields only.
        /// </summary>
        private static IResult CoreNlp(HttpRequest request, string text)
        {
            // The pipelineLanguage parameter is ignored in this stub, unlike a CoreNLP server,
            // which picks its models by it.
            var properties = JsonDocument.Parse((string)request.Query["properties"] ?? "{}").RootElement;
            var annotators = properties.TryGetProperty("annotators", out var names) ? names.GetString().Split(',') : new string[0];
            var sentences = TextRules.Sentences(text).Select((sentence, index) =>
            {
                var tokens = TextRules.Tokens(sentence);
                var tags = tokens.Select((t, i) => TextRules.PartOfSpeech(t, i == 0)).ToList();
                var answer = new Dictionary<string, object>
                {
                    ["index"] = index,
                    ["tokens"] = tokens.Select((word, i) =>
                    {
                        var token = new Dictionary<string, object> { ["index"] = i + 1, ["word"] = word };
                        Add(token, annotators, "pos", () => tags[i]);
                        Add(token, annotators, "lemma", () => TextRules.Lemma(word));
                        // Named entities here are only MISC for a proper noun not first in its
                        // sentence, unlike CoreNLP's tagger, which gives types such as PERSON.
                        Add(token, annotators, "ner", () => i > 0 && tags[i] == "NNP" ? "MISC" : "O");
                        return token;
                    }).ToList()
                };
                var score = TextRules.Score(sentence);
                Add(answer, annotators, "sentiment", () => score > 0 ? "Positive" : score < 0 ? "Negative" : "Neutral");
                Add(answer, annotators, "sentiment", () => score > 0 ? "3" : score < 0 ? "1" : "2", "sentimentValue");
                var verb = tags.FindIndex(t => t.StartsWith("VB"));
                // This gives at most one triple per sentence, split at the first verb, whereas
                // CoreNLP's OpenIE can give several.
                Add(answer, annotators, "openie", () => verb < 0 ? new object[0] : new[]
                {
                    new
                    {
                        subject = string.Join(" ", tokens.Take(verb)),
                        relation = tokens[verb],
                        @object = string.Join(" ", tokens.Skip(verb + 1).Where(t => char.IsLetterOrDigit(t[0])))
                    }
                });
                return answer;
            });
            return Results.Json(new { sentences });
        }

        private static void Add(Dictionary<string, object> fields, string[] annotators, string annotator, Func<object> value, string name = null)
        {
            if (annotators.Contains(annotator))
            {
                fields[name ?? annotator] = value();
            }
        }
    }
}
