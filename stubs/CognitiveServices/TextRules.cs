// Part of the stand-in of the outside text services: the few shared rules that every answer is
// computed from. They are plain word lists, not language models.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CognitiveServices
{
    internal static class TextRules
    {
        private static readonly (string Language, string[] Words)[] CommonWords =
        {
            ("en", new[] { "the", "and", "is", "of", "to", "it" }),
            ("fr", new[] { "le", "les", "et", "est", "une", "des" }),
            ("es", new[] { "el", "los", "y", "es", "una", "del" }),
            ("de", new[] { "der", "die", "und", "ist", "das", "ein" })
        };

        private static readonly string[] Positive = { "good", "great", "happy", "love", "excellent", "nice", "wonderful", "beautiful", "like", "best" };
        private static readonly string[] Sad = { "bad", "sad", "poor", "terrible", "unhappy", "worst" };
        private static readonly string[] Angry = { "hate", "angry", "awful", "horrible", "furious" };

        /// <summary>
        /// Part-of-speech tags of the words that the suffix rules would get wrong.
        /// </summary>
        private static readonly Dictionary<string, string> Tags = new Dictionary<string, string>
        {
            ["the"] = "DT", ["a"] = "DT", ["an"] = "DT", ["this"] = "DT", ["that"] = "DT", ["these"] = "DT", ["those"] = "DT",
            ["i"] = "PRP", ["you"] = "PRP", ["he"] = "PRP", ["she"] = "PRP", ["it"] = "PRP", ["we"] = "PRP", ["they"] = "PRP",
            ["be"] = "VB", ["am"] = "VBP", ["are"] = "VBP", ["is"] = "VBZ", ["was"] = "VBD", ["were"] = "VBD",
            ["have"] = "VBP", ["has"] = "VBZ", ["had"] = "VBD"
        };

        /// <summary>
        /// Rows of one word in en, fr, es and de.
        /// </summary>
        private static readonly string[][] Glossary =
        {
            new[] { "hello", "bonjour", "hola", "hallo" }, new[] { "good", "bon", "bueno", "gut" },
            new[] { "day", "jour", "día", "tag" }, new[] { "cat", "chat", "gato", "katze" },
            new[] { "dog", "chien", "perro", "hund" }, new[] { "house", "maison", "casa", "haus" },
            new[] { "the", "le", "el", "der" }, new[] { "and", "et", "y", "und" },
            new[] { "is", "est", "es", "ist" }, new[] { "water", "eau", "agua", "wasser" },
            new[] { "friend", "ami", "amigo", "freund" }, new[] { "world", "monde", "mundo", "welt" }
        };

        private static readonly HashSet<string> StopWords = new HashSet<string>(
            CommonWords.SelectMany(c => c.Words).Concat(Tags.Keys)
                .Concat(new[] { "a", "in", "on", "at", "for", "with", "my", "your", "our", "their", "very", "not" }));

        public static List<string> Sentences(string text)
        {
            return Regex.Matches(text, @"[^.!?]+[.!?]*").Select(m => m.Value.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>
        /// Words and punctuation marks, each a token.
        /// </summary>
        public static List<string> Tokens(string sentence)
        {
            return Regex.Matches(sentence, @"\w+|[^\w\s]").Select(m => m.Value).ToList();
        }

        public static string Language(string text)
        {
            var words = Lower(text);
            var best = CommonWords.OrderByDescending(c => words.Count(c.Words.Contains)).First();
            return words.Any(best.Words.Contains) ? best.Language : "en";
        }

        /// <summary>
        /// Counts of the words for joy, sadness and anger; the last two are the negative words.
        /// </summary>
        private static (int Joy, int Sadness, int Anger) Feelings(string text)
        {
            var words = Lower(text);
            return (words.Count(Positive.Contains), words.Count(Sad.Contains), words.Count(Angry.Contains));
        }

        /// <summary>
        /// (positive − negative) / (positive + negative), 0 when the text has neither.
        /// </summary>
        public static double Score(string text)
        {
            var feelings = Feelings(text);
            var all = feelings.Joy + feelings.Sadness + feelings.Anger;
            return all == 0 ? 0 : (feelings.Joy - feelings.Sadness - feelings.Anger) / (double)all;
        }

        /// <summary>
        /// Each feeling's share of the positive and negative words, 0 when the text has none.
        /// </summary>
        public static (double Joy, double Sadness, double Anger) Emotions(string text)
        {
            var feelings = Feelings(text);
            var all = (double)Math.Max(feelings.Joy + feelings.Sadness + feelings.Anger, 1);
            return (feelings.Joy / all, feelings.Sadness / all, feelings.Anger / all);
        }

        public static int Magnitude(string text)
        {
            var feelings = Feelings(text);
            return feelings.Joy + feelings.Sadness + feelings.Anger;
        }

        public static string Label(double score)
        {
            return score > 0 ? "positive" : score < 0 ? "negative" : "neutral";
        }

        /// <summary>
        /// Words that are not stop words, in order of first use, with their count against the
        /// most frequent one's.
        /// </summary>
        public static List<(string Word, double Relevance)> Keywords(string text)
        {
            var counts = Lower(text).Where(w => !StopWords.Contains(w)).GroupBy(w => w).Select(g => (g.Key, g.Count())).ToList();
            var most = counts.Count == 0 ? 1 : counts.Max(c => c.Item2);
            return counts.Select(c => (c.Key, c.Item2 / (double)most)).ToList();
        }

        /// <summary>
        /// Capitalised words that don't start a sentence.
        /// </summary>
        public static List<string> Names(string text)
        {
            return Sentences(text).SelectMany(s => Tokens(s).Skip(1).Where(IsName)).Distinct().ToList();
        }

        public static bool IsName(string token)
        {
            return char.IsUpper(token[0]);
        }

        /// <summary>
        /// A token's tag by a few rules; a sentence's first token is never taken for a name.
        /// </summary>
        public static string PartOfSpeech(string token, bool first)
        {
            var word = token.ToLowerInvariant();
            if (!char.IsLetterOrDigit(token[0]))
            {
                return ".!?".Contains(token) ? "." : ",";
            }
            if (!first && IsName(token))
            {
                return "NNP";
            }
            if (Tags.TryGetValue(word, out var tag))
            {
                return tag;
            }
            return word.EndsWith("ly") ? "RB" : word.EndsWith("ing") ? "VBG" : word.EndsWith("ed") ? "VBD" : "NN";
        }

        /// <summary>
        /// Lower case, less a plural s, -ing or -ed; the words of the tag list stay whole.
        /// </summary>
        public static string Lemma(string token)
        {
            var word = token.ToLowerInvariant();
            if (Tags.ContainsKey(word))
            {
                return word;
            }
            foreach (var ending in new[] { "ing", "ed", "s" })
            {
                if (word.Length > ending.Length + 2 && word.EndsWith(ending) && !word.EndsWith("ss"))
                {
                    return word.Substring(0, word.Length - ending.Length);
                }
            }
            return word;
        }

        /// <summary>
        /// Word by word through the glossary; other words stay as they are.
        /// </summary>
        public static string Translate(string text, string source, string target)
        {
            var from = Array.FindIndex(CommonWords, c => c.Language == source);
            var to = Array.FindIndex(CommonWords, c => c.Language == target);
            return Regex.Replace(text, @"\w+", m =>
            {
                var row = from < 0 || to < 0 ? null : Glossary.FirstOrDefault(r => r[from] == m.Value.ToLowerInvariant());
                return row == null ? m.Value : char.IsUpper(m.Value[0]) ? char.ToUpper(row[to][0]) + row[to].Substring(1) : row[to];
            });
        }

        /// <summary>
        /// The words of the text in lower case, without punctuation.
        /// </summary>
        private static List<string> Lower(string text)
        {
            return Regex.Matches(text, @"\w+").Select(m => m.Value.ToLowerInvariant()).ToList();
        }
    }
}
