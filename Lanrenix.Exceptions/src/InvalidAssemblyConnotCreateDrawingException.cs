/*
 * Exception type with only a parameterless constructor and no data of its own.
 */
using System;

namespace Lanrenix.Exceptions
{
    public class InvalidAssemblyConnotCreateDrawingException : Exception
    {
        public InvalidAssemblyConnotCreateDrawingException()
        {

        }
    }
}
