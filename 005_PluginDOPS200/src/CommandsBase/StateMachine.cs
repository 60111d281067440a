/*
 * Sequence states as short values: negative for error and ready, zero for init, 1 to 9 for steps.
 */
namespace Plugin_DOPS_200.CommandsBase
{
    public enum StateMachine : short
    {
        STATE_Error = -2,
        STATE_Ready = -1,
        STATE_Init = 0,
        STATE_Step_1 = 1,
        STATE_Step_2 = 2,
        STATE_Step_3 = 3,
        STATE_Step_4 = 4,
        STATE_Step_5 = 5,
        STATE_Step_6 = 6,
        STATE_Step_7 = 7,
        STATE_Step_8 = 8,
        STATE_Step_9 = 9,
    }
}
