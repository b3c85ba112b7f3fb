/*
 * Turns audio into a bar. Each frame it sums the Listener's 1024-bin spectrum from LowRange up to,
 * but not including, TopRange, and sets its x scale to half that sum. It also shifts by the
 * distance the HealthBar has moved since Start, so the two stay aligned.
 */
using System;



[Serializable]
public class Equalizer : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Listener;

	public float LowRange;

	public float TopRange;

	public UnityEngine.GameObject HealthBar;

	public float HBStartpos;

	public float Startpos;

	public float P;

	
    		public Equalizer()
	{
		this.LowRange = 1;
		this.TopRange = 1024;
	}

	public virtual void Start()
	{
		this.Startpos = this.transform.position.x;
		this.HBStartpos = this.HealthBar.transform.position.x;
	}

	public virtual void Update()
	{
		this.P = 0;
		float[] spectrumData = this.Listener.audio.GetSpectrumData(1024, 0, UnityEngine.FFTWindow.BlackmanHarris);
		
		
		
		// The float counter is cast to int for indexing; TopRange above 1024 would run past the
		// array. The default range covers bins 1 to 1023.
		for (float bin = this.LowRange; bin < this.TopRange; bin += 1)
		{
			this.P += spectrumData[((int) bin)];
		}
		float width = this.P * 0.5f;
		
		UnityEngine.Vector3 localScale = this.transform.localScale;
		
		
		
		localScale.x = width;
		this.transform.localScale = localScale;
		// For example, if the HealthBar started at 2 and is now at 1.94, this bar sits 0.06 left
		// of Startpos.
		float x = this.Startpos - (this.HBStartpos - this.HealthBar.transform.position.x);
		
		UnityEngine.Vector3 position = this.transform.position;
		
		
		
		position.x = x;
		this.transform.position = position;
	}
}
