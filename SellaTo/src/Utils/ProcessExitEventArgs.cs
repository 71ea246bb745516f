using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// Tells the exit code of a process that has exited.
    /// </summary>
    public class ProcessExitEventArgs : EventArgs
    {
        public ProcessExitEventArgs(int exitCode)
        {
            ExitCode = exitCode;
        }

        public int ExitCode { get; }
    }
}
