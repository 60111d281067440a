/*
 * Lifecycle contract whose init, run, idle and stop calls each report success as bool, with
 * getState returning the current ServiceState. STATE_UNDEF is 0, so it is the enum's default.
 */
namespace GalvaRel.Configuration
{
    internal interface ServiceContract
    {
        bool run();
        bool init();
        bool stop();
        bool idle();

        ServiceState getState();
    }

    public enum ServiceState : int
    {
        STATE_UNDEF = 0,
        STATE_INIT = 1,
        STATE_RUN = 2,
        STATE_STOP = 3,
        STATE_IDLE = 4,
    }
}
