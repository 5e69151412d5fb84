/*
 * Warning states from Halt = 0 to Faulted = 8, then NoWarning = 9.
 */
namespace Motion18E.Model
{
    public enum WarningState
    {
        Halt,
        Init,
        NotReady,
        Disabled,
        Rdy,
        ServoOn,
        Run,
        Stop,
        Faulted,
        NoWarning
    }
}
