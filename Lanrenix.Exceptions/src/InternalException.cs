/*
 * Immutable record of one reported error: its description, the original exception, a stack trace
 * taken from that exception, and an optional source object guid.
 */
using System;
using System.Diagnostics;

namespace Lanrenix.Exceptions
{
    public class InternalException
    {
        public string Description { get; }

        public Exception Exception { get; }

        public StackTrace StackTrace { get; }

        public string SourceObjectGuid { get; }

        public InternalException(string description, Exception exception, string source_object_guid)
        {
            Description = description;
            Exception = exception;
            // Frames come from where the exception was thrown, so an exception that was never
            // thrown gives none. The true argument asks for file and line data.
            StackTrace = new StackTrace(exception, true);
            SourceObjectGuid = source_object_guid;
        }
    }
}
