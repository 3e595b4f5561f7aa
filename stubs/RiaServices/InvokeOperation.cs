// Part of the replacement of the RIA Services client: see OperationBase.cs.

namespace System.Windows.Ria
{
    public sealed class InvokeOperation<TValue> : OperationBase
    {
        /// <summary>
        /// Invokes a server method at once
        /// </summary>
        /// <param name="serverCall">The server method</param>
        /// <param name="completeAction">The callback, or null</param>
        public InvokeOperation(Func<TValue> serverCall, Action<InvokeOperation<TValue>> completeAction)
        {
            // Unlike RIA Services, the call completes inside the constructor.
            this.Complete(delegate { this.Value = serverCall(); }, completeAction);
        }

        public TValue Value { get; private set; }
    }
}
