/*
 * Exception type whose only constructor passes a message to the base Exception.
 */
using System;

namespace Lanrenix.Exceptions
{
    public class TeklaStructuresException : Exception
    {
        #region Construction

        public TeklaStructuresException(string message) : base(message)
        {

        }


        #endregion
    }
}
