/// <summary>
/// The way a rotor turns, or Off while it slows to a stop.
/// </summary>
public enum ERotorState
{
    Off,
    RotateRight,
    RotateLeft
}
