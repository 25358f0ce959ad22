/// <summary>
/// Sound groups listed in SoundPool, one clip of which plays at random.
/// </summary>
public enum ESoundGroup
{
    Hit
}
