/*
 * Defines a serialisable exception for a C++ module that fails to load, with Nested holding
 * message text for a second failure that follows the primary one.
 */
using System;
using System.Runtime.Serialization;
namespace ModuleSupport
{
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ModuleLoadException(String message, Exception innerException) : base(message, innerException) { }
        public ModuleLoadException(String message) : base(message) { }
    }
}
