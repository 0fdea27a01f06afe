using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Wizard World")]
public class PlayAudioClip : FsmStateAction {

	[ObjectType(typeof(AudioClip)), Title("Audio Clip"), RequiredField]
	public FsmObject clip;
	[HasFloatSlider(0, 1)]
	public FsmFloat volume = 1f;
	public FsmFloat pitch = 1f;

	public override void Reset() {
		clip = null;
		volume = 1;
		pitch = 1;
	}

	public override void OnEnter() {
		AudioClip clip = this.clip.Value as AudioClip;

		GameObject go = new GameObject("PlayAudioClip(Clone)");
		var audioSource = go.AddComponent<AudioSource>();

		audioSource.volume = volume.Value;
		audioSource.pitch = pitch.Value;
		audioSource.PlayOneShot(clip);

		// Each entry makes its own temporary AudioSource, removed once the clip has played at its
		// pitch, so overlapping plays never share one.
		Object.Destroy(go, clip.length / pitch.Value);

		Finish();
	}
}
