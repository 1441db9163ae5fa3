/*
 * Plays effects on one source and music on another. Start mutes music when GaCaData.BGM is 1 and
 * effects when Sound is 1, so GaCaData must be loaded by then; the On and Mute methods change only
 * the sources, not the saved values.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager me;
	public AudioSource BGM_Source, Effect_Source;
	public AudioClip PlaceSetting_Clip, Cancel_Clip, Fail_Clip, Congretu_Clip, Warning_Clip;

	public void Awake()
	{
		me = this;
	}

	void Start()
	{
		BGM_Source.mute = GaCaData.BGM == 1;
		Effect_Source.mute = GaCaData.Sound == 1;
	}

	public void PlaceSetting() { Effect_Source.PlayOneShot(PlaceSetting_Clip); }
	public void Cancel() { Effect_Source.PlayOneShot(Cancel_Clip); }
	public void Fail() { Effect_Source.PlayOneShot(Fail_Clip); }
	public void Congretu() { Effect_Source.PlayOneShot(Congretu_Clip); }
	public void Warning() { Effect_Source.PlayOneShot(Warning_Clip); }

	public void BGM_On() { BGM_Source.mute = false; }
	public void BGM_Mute() { BGM_Source.mute = true; }
	public void Sound_On() { Effect_Source.mute = false; }
	public void Sound_Mute() { Effect_Source.mute = true; }
}
