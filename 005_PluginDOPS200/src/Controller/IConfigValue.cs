/*
 * Contract for one configuration input with enable flags and a change event.
 */
using System;

namespace Plugin_DOPS_200.Controller
{
    public interface IConfigValue
    {
        event EventHandler ValueChanged;
        bool _Enable { get; set; }
        bool _UserRightsEnable { get; set; }
    }
}
