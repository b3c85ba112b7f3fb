/*
 * Plays IntroMusic once, then MainLoop switches the AudioSource to MainMusic after the intro's
 * length. Each frame the volume follows Progress.Music: the volume captured in Start when music is
 * on, 0 when it is off.
 */
using System;



[Serializable]
public class GameMusic : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip IntroMusic;

	public UnityEngine.AudioClip MainMusic;

	private float StartVol;

	public GameMusic()
	{
	}

	public virtual void Start()
	{
		// The volume is captured before Update starts overriding it, so re-enabling music restores
		// the original level.
		this.StartVol = this.audio.volume;
		this.audio.PlayOneShot(this.IntroMusic);
		this.Invoke("MainLoop", this.IntroMusic.length);
	}

	public virtual void Update()
	{
		if (Progress.Music)
		{
			this.audio.volume = this.StartVol;
		}
		else
		{
			this.audio.volume = 0;
		}
	}

	public virtual void MainLoop()
	{
		this.audio.clip = this.MainMusic;
		this.audio.Play();
	}
}
