using System;



/// <summary>
/// Bar sized by music spectrum energy, following the health bar's horizontal movement.
/// </summary>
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
		// Unity requires a power-of-two sample count; 1024 bins give valid indices 0 to 1023, so
		// TopRange must stay at or below 1024.
		float[] spectrumData = this.Listener.audio.GetSpectrumData(1024, 0, UnityEngine.FFTWindow.BlackmanHarris);
		
		
		float num2;
		
		for (num2 = this.LowRange; num2 < this.TopRange; num2 += 1)
		{
			this.P += spectrumData[((int) num2)];
		}
		// Summed energy scaled by half becomes the bar width.
		float num = this.P * 0.5f;
		
		UnityEngine.Vector3 localScale = this.transform.localScale;
		
		
		float num5;
		
		UnityEngine.Vector3 localScale2;
		localScale.x = (num5 = num);
		this.transform.localScale = (localScale2 = localScale);
		// Keeps the same offset from the health bar it had at Start.
		float num3 = this.Startpos - (this.HBStartpos - this.HealthBar.transform.position.x);
		
		UnityEngine.Vector3 localPosition = this.transform.position;
		
		
		float num6;
		
		UnityEngine.Vector3 localPosition2;
		localPosition.x = (num6 = num3);
		this.transform.position = (localPosition2 = localPosition);
	}
}
