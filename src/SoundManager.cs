/*
 * SoundManager plays one-shot sound effects chosen by a SoundType value, mapping each value to an
 * AudioClip assigned in the Inspector. Awake publishes the component through the static instance
 * and finds the scene's GameManager, whose Mute flag gates all playback. AudioPlay attaches a
 * temporary AudioSource to this object per sound, while PlayPointSound plays at a world position.
 * GetSoundTypeOfCoin picks a sound for a coin by its type, and the two length getters let callers
 * wait for a clip to finish.
 */
using UnityEngine;

/// <summary>
/// Class for sound manager.
/// </summary>
public class SoundManager : MonoBehaviour 
{
    // sound types
    public enum SoundType
    {
        /// <summary>
        /// Sound_None is the only value with no clip; GetClip returns null for it, so requesting it
        /// is silent.
        /// </summary>
        Sound_None = 0,
        Sound_BonusXPCollected,
        Sound_CoinOnTable,
        Sound_CoinCollected,
        Sound_GiantActivated,
		Sound_Levelup,
		Sound_PrizeGenerated,
        Sound_Regeneration,
        Sound_PrizeCollected,
        Sound_Shake,
        Sound_OpenWall,
        Sound_CloseWall
    }
	
    // static reference
    public static SoundManager instance;
	
    // game manager reference
    private GameManager gameManager;
	
    // audio source reference
    [HideInInspector]
    private AudioSource source;

    public AudioClip BonusCollected;
    public AudioClip CoinTable;
    public AudioClip CoinCollected;
    public AudioClip GiantActivated;
    public AudioClip LevelUp;
    public AudioClip PrizeGenerated;
    public AudioClip Regeneration;
    public AudioClip PrizeCollected;
    public AudioClip Shake;
    public AudioClip OpenWall;
    public AudioClip CloseWall;

    [HideInInspector]
    public SoundType soundType = SoundType.Sound_None;

    void Awake()
    {
        // Each Awake overwrites instance, so with several SoundManagers the last one to wake is
        // the one others reach.
        instance = this;
        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
    }

	
    // if false music is off
    public void AudioPlay(SoundType type)
    {
        // Sound plays only while gameManager.Mute is true; when it is false the call does nothing.
        if(gameManager.Mute)
        {
            AudioClip _clip = GetClip(type);
            // A null clip, such as Sound_None or an unassigned field, plays nothing.
            if (_clip == null)
            {
                return;
            }
            // A fresh AudioSource per call lets overlapping sounds play together; each is
            // destroyed after its clip length, e.g. a 0.8 s clip removes its source 0.8 s later.
            source = gameObject.AddComponent<AudioSource>();
            source.clip = _clip;
            source.Play();
            Destroy(source, source.clip.length);
        }
    }
	
	/// <summary>
    /// Check SoundType.
	/// </summary>
    private AudioClip GetClip(SoundType type)
    {
        AudioClip _param = null;
        // Any enum value not listed keeps _param null, so callers see it the same as Sound_None.
        switch(type)
        {
            case SoundType.Sound_None:
                _param = null;
                break;

            case SoundType.Sound_BonusXPCollected:
                _param = BonusCollected;
                break;

            case SoundType.Sound_CoinOnTable:
                _param = CoinTable;
                break;

            case SoundType.Sound_CoinCollected:
                _param = CoinCollected;
                break;

            case SoundType.Sound_GiantActivated:
                _param = GiantActivated;
                break;

            case SoundType.Sound_Levelup:
                _param = LevelUp;
                break;

            case SoundType.Sound_PrizeGenerated:
                _param = PrizeGenerated;
                break;

            case SoundType.Sound_Regeneration:
                _param = Regeneration;
                break;

            case SoundType.Sound_PrizeCollected:
                _param = PrizeCollected;
                break;

            case SoundType.Sound_Shake:
                _param = Shake;
                break;

            case SoundType.Sound_OpenWall:
                _param = OpenWall;
                break;

            case SoundType.Sound_CloseWall:
                _param = CloseWall;
                break;
        }
        return _param;
    }
	
    /// <summary>
    /// Maps coin types to sounds: Normal gives CoinCollected, CoinPrize gives PrizeCollected,
    /// GiantCoin gives silence, XP15 gives BonusXPCollected, CoinWall gives OpenWall.
    /// </summary>
    public SoundType GetSoundTypeOfCoin(CoinBase _coinBase)
    {
        if (_coinBase.cointType == CoinBase.CoinType.Normal)
        {
            return SoundManager.SoundType.Sound_CoinCollected;
        }
        if (_coinBase.cointType == CoinBase.CoinType.CoinPrize)
        {
            return SoundManager.SoundType.Sound_PrizeCollected;
        }
        if (_coinBase.cointType == CoinBase.CoinType.GiantCoin)
        {
            return SoundManager.SoundType.Sound_None;
        }
        if (_coinBase.cointType == CoinBase.CoinType.XP15)
        {
            return SoundManager.SoundType.Sound_BonusXPCollected;
        }
        if (_coinBase.cointType == CoinBase.CoinType.CoinWall)
        {
            return SoundManager.SoundType.Sound_OpenWall;
        }
        // Any coin type not checked above falls back to the coin-on-table sound.
        return SoundManager.SoundType.Sound_CoinOnTable;
    }

    public void PlayPointSound(SoundType type, Vector3 pos)
    {
        if (gameManager.Mute)
        {
            AudioClip _clip = GetClip(type);

            if (_clip != null)
            {
                // PlayClipAtPoint spawns its own temporary source at pos, so 3D placement applies
                // and no component is added to this object.
                AudioSource.PlayClipAtPoint(_clip, pos);
            }
        }
    }

    /// <summary>
    /// Returns 0 when the clip is unassigned, so a caller waiting this long gets no delay instead
    /// of an error.
    /// </summary>
    public float GetPrizeSoundLenght()
    {
        float length = 0.0f;
        if (PrizeCollected != null)
        {
            length = PrizeCollected.length;
        }
        return length;
    }

    public float GetLevelUpSoundLenght()
    {
        float length = 0.0f;
        if (LevelUp != null)
        {
            length = LevelUp.length;
        }
        return length;
    }
}
