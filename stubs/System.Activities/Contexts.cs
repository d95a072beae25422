// Plain stand-in of the workflow runtime's contexts and metadata, not the runtime: a context keeps
// the values that the activity's arguments were given during one run.
using System.Collections.Generic;

namespace System.Activities
{
    public class ActivityContext
    {
        internal readonly Dictionary<Argument, object> Values = new Dictionary<Argument, object>();

        internal ActivityContext()
        {
        }
    }

    public class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext()
        {
        }
    }

    public sealed class AsyncCodeActivityContext : CodeActivityContext
    {
        internal AsyncCodeActivityContext()
        {
        }

        public object UserState { get; set; }

        public bool IsCancellationRequested { get; internal set; }

        internal bool IsCanceled { get; private set; }

        /// <summary>
        /// MarkCanceled sets the flag here even when no cancellation was requested, unlike the
        /// workflow runtime, which then throws.
        /// </summary>
        public void MarkCanceled()
        {
            this.IsCanceled = true;
        }
    }

    public sealed class CodeActivityMetadata
    {
        internal readonly List<string> Errors = new List<string>();

        internal CodeActivityMetadata()
        {
        }

        public void AddValidationError(string message)
        {
            this.Errors.Add(message);
        }
    }

    public class InvalidWorkflowException : Exception
    {
        public InvalidWorkflowException(string message)
            : base(message)
        {
        }
    }
}
