// The host's part: creates one activity by its class name, sets its inputs from Property=Value
// pairs, runs it with WorkflowInvoker and prints its outputs.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UiPath.Cognitive.Activities.Text.Analysis;
using UiPath.Cognitive.Text.Analysis;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Picks the first concrete Activity subclass in the activities' assembly whose simple
            // name equals args[0]; the Length check in the predicate makes an empty command line
            // give null and so the usage message.
            var type = typeof(TextAnalysisActivity<>).Assembly.GetTypes()
                .FirstOrDefault(t => args.Length > 0 && t.Name == args[0] && typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <ActivityClass> [Property=Value ...]");
                // Exit codes: 2 for bad usage, 1 when the top-level activity failed, 0 otherwise.
                return 2;
            }

            var activity = (Activity)Activator.CreateInstance(type);
            var inputs = new Dictionary<string, object>();
            // Split with a count of 2 keeps any later '=' in the value, so "Text=a=b" gives the
            // property "Text" and the value "a=b".
            foreach (var pair in args.Skip(1).Select(a => a.Split('=', 2)))
            {
                // An unknown property name ends the program with the exception from First.
                var property = type.GetProperties().First(p => p.Name == pair[0]);
                // Enum properties are parsed by member name and set straight on the instance;
                // every other value goes into the inputs dictionary, keyed by name, as a plain
                // string.
                if (property.PropertyType.IsEnum)
                {
                    property.SetValue(activity, Enum.Parse(property.PropertyType, pair[1]));
                }
                else
                {
                    inputs[pair[0]] = pair[1];
                }
            }
            return Run(activity, inputs, string.Empty) ? 0 : 1;
        }

        /// <summary>
        /// Prints each output; a list of CoreNLP sentences is read further with the three
        /// activities that take a sentence.
        /// </summary>
        private static bool Run(Activity activity, IDictionary<string, object> inputs, string indent)
        {
            IDictionary<string, object> outputs;
            try
            {
                // Runs the activity to completion on this thread and returns its out arguments by
                // name.
                outputs = WorkflowInvoker.Invoke(activity, inputs);
            }
            catch (Exception e)
            {
                // A failure is printed rather than thrown, so a failing nested reader does not
                // stop the rest of the listing; nested return values are ignored and only the
                // top-level one sets the exit code.
                Console.WriteLine($"{indent}{activity.GetType().Name} failed: {e.GetType().Name}: {e.Message}");
                return false;
            }

            foreach (var output in outputs)
            {
                // Each sentence of a CoreNLP result is fed as the "Sentence" input to
                // GetComponents once per ComponentType other than None, then to GetOpenIE and
                // GetSentenceSentiment, each printed one level deeper.
                if (output.Value is List<StanfordCoreNlpSentence> sentences)
                {
                    for (var i = 0; i < sentences.Count; i++)
                    {
                        Console.WriteLine($"{indent}{output.Key}[{i}]:");
                        var sentence = new Dictionary<string, object> { ["Sentence"] = sentences[i] };
                        foreach (var kind in Enum.GetValues<ComponentType>().Where(k => k != ComponentType.None))
                        {
                            Console.WriteLine($"{indent}  {kind}:");
                            Run(new StanfordCoreNlpGetComponents { ComponentsType = kind }, sentence, indent + "    ");
                        }
                        Run(new StanfordCoreNlpGetOpenIE(), sentence, indent + "  ");
                        Run(new StanfordCoreNlpGetSentenceSentiment(), sentence, indent + "  ");
                    }
                }
                else
                {
                    // Strings print as they are; anything else prints as JSON, so a null value
                    // shows as "null".
                    Console.WriteLine($"{indent}{output.Key}: {output.Value as string ?? JsonSerializer.Serialize(output.Value)}");
                }
            }
            return true;
        }
    }
}
