/*
 * Plain exception type whose only constructor passes a message to Exception.
 */
using System;

namespace Plugin_DOPS_200.Exceptions
{
  public class ConfigurationParameterRangeException : Exception
  {
    public ConfigurationParameterRangeException(string msg) : base(msg) { }
  }
}
