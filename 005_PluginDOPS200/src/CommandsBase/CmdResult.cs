/*
 * Result codes for a command exchange, stored as short, with a Description text on each member.
 * CMD_OK is the only zero value.
 */
using System.ComponentModel;

namespace Plugin_DOPS_200.CommandsBase
{
    
    public enum CmdResult : short
    {
        [Description("OK")]
        CMD_OK = 0,

        [Description("ERROR_INTERFACE")]
        CMD_ERROR_INTERFACE = 1,

        [Description("ERROR_DEVICE")]
        CMD_ERROR_DEVICE = 2,

        [Description("ERROR_DATA")]
        CMD_ERROR_DATA = 3,

        [Description("ERROR_CRC")]
        CMD_ERROR_CRC = 4,

        [Description("CMD_ERROR_TIME_OUT")]
        CMD_ERROR_TIME_OUT = 5
    }
}
