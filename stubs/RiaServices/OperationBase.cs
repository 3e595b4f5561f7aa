// A small replacement of the RIA Services client (System.Windows.Ria), which no registry serves: only what
// BizApp calls. An operation completes at once: its callback runs before the call that started it returns.

namespace System.Windows.Ria
{
    public abstract class OperationBase
    {
        private Exception error;
        private bool isErrorHandled;

        public bool CanCancel
        {
            get { return false; }
        }

        public bool IsCanceled
        {
            get { return false; }
        }

        public bool HasError
        {
            get { return this.error != null; }
        }

        public Exception Error
        {
            get { return this.error; }
        }

        /// <summary>
        /// Cancels the operation; one that has completed can't be
        /// </summary>
        public void Cancel()
        {
            throw new InvalidOperationException("The operation has completed.");
        }

        /// <summary>
        /// Marks the error as handled, so that it isn't thrown
        /// </summary>
        public void MarkErrorAsHandled()
        {
            this.isErrorHandled = true;
        }

        /// <summary>
        /// Runs the call to the server, whose exception becomes the Error, then the callback;
        /// an error that the callback leaves unhandled is thrown
        /// </summary>
        /// <param name="serverCall">The call to the server</param>
        /// <param name="completeAction">The callback, or null</param>
        internal void Complete<TOperation>(Action serverCall, Action<TOperation> completeAction) where TOperation : OperationBase
        {
            try
            {
                serverCall();
            }
            catch (Exception ex)
            {
                this.error = ex;
            }

            if (completeAction != null)
                completeAction((TOperation)this);

            // The error is thrown from the call that started the operation; RIA Services raises it
            // only later, when the operation completes.
            if (this.HasError && !this.isErrorHandled)
                throw this.error;
        }
    }
}
