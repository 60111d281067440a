/*
 * Result codes of a device command stored as short, from CMD_OK at 0 to CMD_ERROR_TIME_OUT at 5.
 * OK carries a plain Description, while each error carries an ml_Description with a number and
 * text.
 */
using MultiLang;

namespace GalvaRel.Commands
{
    public enum CmdResult : short
    {
        [System.ComponentModel.Description("OK")]
        CMD_OK = 0,
        [ml_Description(87, "ERROR_INTERFACE")]
        CMD_ERROR_INTERFACE = 1,
        [ml_Description(88, "ERROR_DEVICE")]
        CMD_ERROR_DEVICE = 2,
        [ml_Description(89, "ERROR_DATA")]
        CMD_ERROR_DATA = 3,
        [ml_Description(90, "ERROR_CRC")]
        CMD_ERROR_CRC = 4,
        [ml_Description(91, "CMD_ERROR_TIME_OUT")]
        CMD_ERROR_TIME_OUT = 5,
    }
}
