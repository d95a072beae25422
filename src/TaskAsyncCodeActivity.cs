/*
 * Adapts a Task-returning method to the Begin/End pattern that Windows Workflow's
 * AsyncCodeActivity expects. BeginExecute creates a CancellationTokenSource and stores it in
 * context.UserState so Cancel can reach it later. It then starts the derived
 * ExecuteAsyncWithResult and ties that task to a TaskCompletionSource, whose task is returned as
 * the IAsyncResult. The Unwrap continuation copies the outcome across and invokes the runtime
 * callback, leading to EndExecute, which rethrows a fault, marks the activity canceled, or hands
 * the result to OutputResult.
 */
using System;
using System.Activities;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Cognitive.Activities
{
    public abstract class TaskAsyncCodeActivity<T> : AsyncCodeActivity
    {
        protected abstract Task<T> ExecuteAsyncWithResult(AsyncCodeActivityContext context, CancellationToken cancellationToken);

        protected abstract void OutputResult(AsyncCodeActivityContext context, T result);

        protected sealed override IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state)
        {
            var cancelTokenSource = new CancellationTokenSource();
            context.UserState = cancelTokenSource;

            var task = this.ExecuteAsyncWithResult(context, cancelTokenSource.Token);

            // Passing state makes it the AsyncState of the returned task, which the runtime
            // expects back from the IAsyncResult.
            var taskCompleteSource = new TaskCompletionSource<T>(state);

            task.Unwrap(taskCompleteSource, callback, cancelTokenSource);

            return taskCompleteSource.Task;
        }

        protected override void EndExecute(AsyncCodeActivityContext context, IAsyncResult result)
        {
            var t = (Task<T>)result;

            try
            {
                if (t.IsFaulted)
                {
                    // Rethrows the first inner exception instead of the AggregateException; an
                    // OperationCanceledException is caught below and turned into a cancel.
                    throw t.Exception.InnerException;
                }
                // This check must come before t.Result, because reading Result on a canceled task
                // would throw.
                if (context.IsCancellationRequested || t.IsCanceled)
                {
                    context.MarkCanceled();
                    return;
                }
                else
                {
                    this.OutputResult(context, t.Result);
                }
            }
            catch (OperationCanceledException)
            {
                context.MarkCanceled();
            }
        }

        protected override void Cancel(AsyncCodeActivityContext context)
        {
            ((CancellationTokenSource)context.UserState).Cancel();
        }
    }

    public static class TaskExtensions
    {
        public static Task Unwrap<T>(this Task<T> task, TaskCompletionSource<T> taskCompleteSource,
                                       AsyncCallback callback = null, CancellationTokenSource cancelTokenSource = null)
        {
            return task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    taskCompleteSource.TrySetException(t.Exception.InnerExceptions);
                }
                else if ((cancelTokenSource != null && cancelTokenSource.IsCancellationRequested) || t.IsCanceled)
                {
                    taskCompleteSource.TrySetCanceled();
                }
                else
                {
                    taskCompleteSource.TrySetResult(t.Result);
                }
                // The callback runs only after the completion source is settled, so EndExecute
                // receives a finished task.
                callback?.Invoke(taskCompleteSource.Task);
            });
        }
    }
}
