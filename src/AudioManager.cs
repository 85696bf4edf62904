/*
 * Plays background music and sound effects by clip name. Awake stores the instance and adds two
 * AudioSources to its own object. One loops for music, and one plays effects with PlayOneShot.
 * Every play looks the clip up by name in AudioClips.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 背景音乐和音效。音频按名字从 AudioClips 里找（场景里填好）。
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Instance;

	public AudioClip[] AudioClips;

	private AudioSource 背景音乐;

	private AudioSource 音效;

	private void Awake()
	{
		// Each Awake overwrites Instance, so the last manager to wake is the one used.
		Instance = this;
		背景音乐 = gameObject.AddComponent<AudioSource>();
		背景音乐.loop = true;
		音效 = gameObject.AddComponent<AudioSource>();
	}

	//循环播放背景音乐
	public void PlayBGAudio(string cName, float cVolume, float cPitch)
	{
		背景音乐.clip = GetClip(cName);
		背景音乐.volume = cVolume;
		背景音乐.pitch = cPitch;
		背景音乐.Play();
	}

	public void PlayAudioEffect(string cName, float cVolume)
	{
		PlayAudioEffect(cName, cVolume, 1f);
	}

	//播放一次音效
	public void PlayAudioEffect(string cName, float cVolume, float cPitch)
	{
		// Pitch is set on the shared effect source, so it carries over until the next effect call
		// sets it. The two-argument overload resets it to 1.
		音效.pitch = cPitch;
		音效.PlayOneShot(GetClip(cName), cVolume);
	}

	//敌人死亡的音效，按敌人类型ID
	public void PlayAudioDieEffect(int c敌人类型ID)
	{
		PlayAudioEffect("敌人死亡_" + c敌人类型ID, 1f);
	}

	private AudioClip GetClip(string cName)
	{
		// Returns null when no clip has that name. On duplicate names the first one wins.
		return AudioClips.FirstOrDefault(t => t.name == cName);
	}
}
