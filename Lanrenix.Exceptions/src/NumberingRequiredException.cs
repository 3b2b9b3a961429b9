/*
 * Exception built from either a Guid or a message. Built from a Guid, it keeps the default
 * message; built from a message, GUID stays null.
 */
using System;

namespace Lanrenix.Exceptions
{
    public class NumberingRequiredException : Exception
    {
        #region Public Readonly Properties

        public Guid? GUID { get; }


        #endregion


        #region Construction

        public NumberingRequiredException(Guid guid)
        {
            GUID = guid;
        }


        public NumberingRequiredException(string message) : base(message)
        {

        }


        #endregion
    }
}
