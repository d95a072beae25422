// Plain stand-in of the workflow host's WorkflowInvoker, not the runtime: it binds the inputs,
// validates and runs one activity, and hands back the values of its OutArguments.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace System.Activities
{
    public static class WorkflowInvoker
    {
        public static IDictionary<string, object> Invoke(Activity activity, IDictionary<string, object> inputs)
        {
            return Invoke(activity, inputs, Timeout.InfiniteTimeSpan);
        }

        public static IDictionary<string, object> Invoke(Activity activity, IDictionary<string, object> inputs, TimeSpan timeout)
        {
            // Reflection lists a property hidden with "new" once, as the most derived class declares it.
            var arguments = activity.GetType().GetProperties().Where(p => typeof(Argument).IsAssignableFrom(p.PropertyType)).ToList();

            foreach (var property in arguments)
            {
                // An input whose name matches no Argument property is silently ignored in this
                // stub. The workflow runtime's invoker rejects such inputs with an
                // ArgumentException.
                if (inputs != null && inputs.TryGetValue(property.Name, out var input))
                {
                    property.SetValue(activity, Activator.CreateInstance(property.PropertyType, new[] { input }));
                }
                else if (property.GetValue(activity) == null)
                {
                    property.SetValue(activity, Activator.CreateInstance(property.PropertyType));
                }
            }

            var metadata = new CodeActivityMetadata();
            activity.Validate(metadata);
            foreach (var property in arguments.Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(InArgument<>)))
            {
                if (property.GetCustomAttribute<RequiredArgumentAttribute>() != null && !((Argument)property.GetValue(activity)).HasValue)
                {
                    metadata.AddValidationError($"Value for a required activity argument '{property.Name}' was not supplied.");
                }
            }
            if (metadata.Errors.Count > 0)
            {
                throw new InvalidWorkflowException(string.Join(Environment.NewLine, metadata.Errors));
            }

            var context = new AsyncCodeActivityContext();
            activity.Run(context, timeout);
            if (context.IsCanceled)
            {
                throw new TimeoutException($"The activity was canceled after {timeout}.");
            }

            return arguments.Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>))
                .ToDictionary(p => p.Name, p => ((Argument)p.GetValue(activity)).Get(context));
        }
    }
}
