/*
 * Defines a serializable application exception with the three usual constructors: no arguments, a
 * message, or a message with an inner exception.
 */
using System;

namespace LANTATRA.Radius
{
    [Serializable]
    public class ManagedIOCPException : ApplicationException
    {
        public ManagedIOCPException() { }
        public ManagedIOCPException(string message) : base(message) { }
        public ManagedIOCPException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}
