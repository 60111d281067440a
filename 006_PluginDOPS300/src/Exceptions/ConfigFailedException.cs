using System;

namespace Plugin_DOPS_300.Exceptions
{
    /// <summary>
    /// Exception that will be thrown, when we tried to configure but it failed
    /// </summary>
    public class ConfigFailedException : Exception
    {

        /// <summary>
        /// Thrown when configuring was tried and failed; the message carries the reason.
        /// </summary>
        public ConfigFailedException( string message )
            : base(message)
        {
        }
    }
}
