/*
 * Exception type that carries only a message string.
 */
using System;

namespace GalvaRel.Configuration
{
    public class PluginException : Exception
    {
        public PluginException(string msg) : base(msg)
        { }
    }
}
