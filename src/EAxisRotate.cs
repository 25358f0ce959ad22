/// <summary>
/// The local axis a rotor spins about.
/// </summary>
public enum EAxisRotate
{
    x,
    y,
    z
}
