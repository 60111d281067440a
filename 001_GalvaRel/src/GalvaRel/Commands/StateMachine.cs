/*
 * Sequence states stored as short: Error is -2, Ready is -1, Init is 0, and the steps count up to
 * Step_9 at 9.
 */
namespace GalvaRel.Commands
{
    public enum StateMachine : short
    {
        STATE_Error = -2,
        STATE_Ready = -1,
        STATE_Init,
        STATE_Step_1,
        STATE_Step_2,
        STATE_Step_3,
        STATE_Step_4,
        STATE_Step_5,
        STATE_Step_6,
        STATE_Step_7,
        STATE_Step_8,
        STATE_Step_9,
    }
}
