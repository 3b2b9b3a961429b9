/*
 * Reports errors by raising events rather than throwing them. A lazily created shared instance
 * wraps a description, an exception and an optional source guid into an InternalException and
 * passes it to subscribers of one of two events. The handlers decide whether to inform the user or
 * cancel.
 */
using System;

namespace Lanrenix.Exceptions
{
    public sealed class ExceptionHandler // Singleton
    {
        #region Events

        /// <summary>
        /// The inform flag, the cancel flag and the extra text come unchanged from Throw for
        /// handlers to act on.
        /// </summary>
        public delegate void ExceptionRegisteredEventHandler(InternalException exception, bool inform_required, bool can_user_cancel_process, string in_addition);

        public delegate void TeklaStructuresExceptionRegisteredEventHandler(InternalException inner_exception);

        public event ExceptionRegisteredEventHandler ExceptionRegistered;

        public event TeklaStructuresExceptionRegisteredEventHandler TeklaStructuresExceptionRegistered;

        #endregion


        #region Private Members

        private static readonly Object sync_root = new Object();

        #endregion


        #region Construction

        private ExceptionHandler()
        {
        }


        #endregion


        public static ExceptionHandler Current
        {
            get
            {
                // The outer check skips locking once the instance exists; the inner check stops
                // two threads that both saw null from creating two instances.
                if (instance == null)
                    lock (sync_root)
                    {
                        if (instance == null)
                            instance = new ExceptionHandler();
                    }

                return instance;
            }
        }

        private static ExceptionHandler instance;

        public void Throw(string description, Exception exception, string source_object_guid = null, bool inform_required = true, bool can_user_cancel_process = false, string in_addition = null)
        {
            var throwed_exception_args = new InternalException(description, exception, source_object_guid);

            // With no subscriber the report is dropped and nothing is thrown.
            ExceptionRegistered?.Invoke(throwed_exception_args, inform_required, can_user_cancel_process, in_addition);
        }


        public void Throw(string description, bool inform_required = true, bool can_user_cancel_process = false, string in_addition = null)
        {
            // The wrapped Exception is new and never thrown, so its stack trace has no frames, and
            // the source guid is null.
            var throwed_exception_args = new InternalException(description, new Exception(), null);

            ExceptionRegistered?.Invoke(throwed_exception_args, inform_required, can_user_cancel_process, in_addition);
        }


        public void ThrowTeklaStructuresException(string description, Exception exception, string source_object_guid = null)
        {
            var inner_exception = new InternalException(description, exception, source_object_guid);

            // This event carries only the InternalException, without the inform or cancel flags.
            TeklaStructuresExceptionRegistered?.Invoke(inner_exception);
        }
    }
}
