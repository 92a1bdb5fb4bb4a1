/*
 * Holds one audio source for music and one for effects. bgmPlay sets the clip, volume and loop
 * flag from the track index, while sePlay uses PlayOneShot so that effects can overlap on one
 * source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioSource bgmSource;
	public AudioSource seSource;
	public AudioClip[] bgmtrack = new AudioClip[3];
	public AudioClip[] setrack = new AudioClip[8];
	/// <summary>
	/// Loop flag per music track: tracks 0 and 1 play once and track 2 loops. bgmPlay needs an
	/// index that is valid in both arrays.
	/// </summary>
	public bool[] bgmloopf = new bool[] { false, false, true };

	

	// Use this for initialization
	void Start () {
	}

	#region 外部制御をするメソッド
	public void bgmPlay(int track, float vol) {
		bgmSource.clip = bgmtrack[track];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf[track];
		bgmSource.Play();
	}

	public void bgmVolC(float vol) {
		bgmSource.volume = vol;
	}

	public void bgmStop() {
		bgmSource.Stop();
	}

	public bool bgmCheck() {
		return bgmSource.isPlaying;
	}

	public void sePlay(int track, float vol) {
		seSource.PlayOneShot(setrack[track], vol);
	}
	#endregion
}
