/*
 * Maps sound enum values to clips through parallel lists filled in the Inspector, and serves them
 * through static lookups on one kept instance. The first SoundPool to wake becomes Instance and
 * initializes HOTween, and any later one destroys its own GameObject. Lookups return null while no
 * pool exists.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class SoundPool : MonoBehaviour

{
    [System.Serializable]
    public class SoundGroup
    {
        [SerializeField] 
        private List<AudioClip> clips = new List<AudioClip>();

        public List<AudioClip> Clips
        {
            get { return clips; }
        }
    }

    [SerializeField] 
    protected List<ESound> soundType;
    [SerializeField] 
    protected List<AudioClip> sounds;

    [SerializeField] 
    protected List<ESoundGroup> soundGroupType;
    [SerializeField] 
    protected List<SoundGroup> soundGroups;

    private static SoundPool Instance
    {
        get;
        set;
    }

    protected virtual void Awake()
    {
        if (Instance != null)
		{
			Destroy (gameObject);
			return;
		}
			
        Instance = this;
        HOTween.Init();

    }

    public static AudioClip GetAudioClip(ESound soundType)
    {
        if (Instance == null)
            return null;

        var index = 0;
        // Finds the position of soundType in the key list and returns the clip at that same
        // position in sounds, so the two lists must line up index for index.
        for (index = 0; index < Instance.soundType.Count; index++)
        {
            if (Instance.soundType[index] == soundType)
                break;
        }

        return Instance.sounds[index];
    }

    public static AudioClip GetAudioClip(ESoundGroup soundGroup)
    {
        if (Instance == null)
            return null;

        var index = 0;
        for (index = 0; index < Instance.soundGroupType.Count; index++)
        {
            if (Instance.soundGroupType[index] == soundGroup)
                break;
        }

        // The integer Random.Range excludes its upper bound, so any clip in the group can be
        // picked. Example: with 3 clips the index is 0, 1 or 2.
        var clipIndex = Random.Range(0, Instance.soundGroups[index].Clips.Count);
        return Instance.soundGroups[index].Clips[clipIndex];
    }
}
