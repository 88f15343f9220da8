using System;

namespace Galdevia.IPO.ConfigBaseServices.Exceptions
{
    /// <summary>
    /// Thrown when the unit refuses a management exchange (e.g. a wrong account or password) or
    /// breaks it off.
    /// </summary>
    public class IPOCommuncationException : Exception
    {
        public IPOCommuncationException(string message) : base(message) { }
        public IPOCommuncationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
