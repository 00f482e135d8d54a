using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuareLor.BellatraInternal
{
    /// <summary>
    /// Runs work on the thread pool and hands it back as an IAsyncAction.
    /// </summary>
    internal static class ThreadNETRC
    {
        internal static IAsyncAction RunAsync(Action action)
        {
            return new TaskAsyncAction(Task.Run(action));
        }
    }

    /// <summary>
    /// IAsyncAction over a Task. The work ends through its own cancellation token; Cancel and
    /// Close only mark the action.
    /// </summary>
    internal sealed class TaskAsyncAction : IAsyncAction
    {
        private static Int32 _lastId;
        private readonly Task _task;
        private Boolean _canceled;

        internal TaskAsyncAction(Task task)
        {
            _task = task;
            Id = (UInt32) Interlocked.Increment(ref _lastId);
        }

        public Exception ErrorCode { get { return _task.Exception?.InnerException; } }

        public UInt32 Id { get; private set; }

        public TaskStatus Status
        {
            get { return _canceled && !_task.IsCompleted ? TaskStatus.Canceled : _task.Status; }
        }

        public void Cancel()
        {
            _canceled = true;
        }

        public void Close()
        {
            _canceled = true;
        }

        public void GetResults()
        {
            _task.GetAwaiter().GetResult();
        }
    }
}
