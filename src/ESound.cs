/// <summary>
/// Single sounds listed in SoundPool.
/// </summary>
public enum ESound
{
    Click
}
