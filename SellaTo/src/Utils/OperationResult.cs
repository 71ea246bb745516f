namespace SellaTo.Utils
{
    /// <summary>
    /// Whether an operation succeeded, with an optional message for the user.
    /// </summary>
    public class OperationResult
    {
        public static readonly OperationResult Success = new OperationResult(true, null);

        public OperationResult(bool isSuccess, string message)
        {
            Succeeded = isSuccess;
            Message = message;
        }

        public bool Succeeded { get; }

        public bool Failed
        {
            get { return !Succeeded; }
        }

        public bool HasMessage
        {
            get { return !string.IsNullOrEmpty(Message); }
        }

        public string Message { get; }
    }
}
