// Plain stand-in of the workflow runtime's activity classes, not the runtime: only what the
// activities in src/ override, and the part of the host that runs one of them.
using System.Threading;

namespace System.Activities
{
    public abstract class Activity
    {
        protected virtual void CacheMetadata(CodeActivityMetadata metadata)
        {
        }

        internal void Validate(CodeActivityMetadata metadata)
        {
            this.CacheMetadata(metadata);
        }

        /// <summary>
        /// Runs the activity once; the invoker's one context serves both kinds of activity.
        /// </summary>
        internal abstract void Run(AsyncCodeActivityContext context, TimeSpan timeout);
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);

        internal override void Run(AsyncCodeActivityContext context, TimeSpan timeout)
        {
            this.Execute(context);
        }
    }

    public abstract class AsyncCodeActivity : Activity
    {
        protected abstract IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state);

        protected abstract void EndExecute(AsyncCodeActivityContext context, IAsyncResult result);

        protected virtual void Cancel(AsyncCodeActivityContext context)
        {
        }

        /// <summary>
        /// Waits for the callback; once the timeout has passed, asks the activity to cancel and
        /// still lets EndExecute finish it.
        /// </summary>
        internal override void Run(AsyncCodeActivityContext context, TimeSpan timeout)
        {
            using (var completed = new ManualResetEventSlim())
            {
                var result = this.BeginExecute(context, r => completed.Set(), null);
                if (!completed.Wait(timeout))
                {
                    context.IsCancellationRequested = true;
                    this.Cancel(context);
                    completed.Wait();
                }
                this.EndExecute(context, result);
            }
        }
    }
}
