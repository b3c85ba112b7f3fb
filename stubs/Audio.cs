// Stand-in for Unity's audio (AudioClip, AudioSource, FFTWindow). There is no audio device: each
// sound started is recorded with its volume so the host can tell what would be heard, and the
// spectrum is computed from the samples that the source is playing at the current (unscaled) time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FFTWindow
	{
		Rectangular,
		BlackmanHarris
	}

	public sealed class AudioClip : Object
	{
		internal float[] data;
		internal int channels, frequency;

		public float length { get { return (float)data.Length / channels / frequency; } }

		/// <summary>Host: a clip of silence with room for the given samples per channel.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, data = new float[lengthSamples * channels], channels = channels, frequency = frequency };
		}

		/// <summary>Host: interleaved samples, written from the given sample on.</summary>
		public bool SetData(float[] data, int offsetSamples)
		{
			Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		/// <summary>Every sound started, with its source (none for PlayClipAtPoint) and volume.</summary>
		public static readonly List<(AudioSource source, AudioClip clip, float volume)> started = new List<(AudioSource, AudioClip, float)>();

		public float volume = 1;
		public AudioClip clip;
		/// <summary>Host: the inspector's loop setting for the clip that Play starts.</summary>
		public bool loop;
		List<(AudioClip clip, float at, bool main)> playing = new List<(AudioClip, float, bool)>();

		internal override void Copied()
		{
			playing = new List<(AudioClip, float, bool)>();
		}

		void Start(AudioClip sound, bool main)
		{
			if (sound == null) return;
			started.Add((this, sound, volume));
			playing.Add((sound, Time.realtime, main));
		}

		public void Play()
		{
			playing.RemoveAll(sound => sound.main);
			Start(clip, true);
		}

		public void Stop()
		{
			playing.Clear();
		}

		public void PlayOneShot(AudioClip clip)
		{
			Start(clip, false);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			started.Add((null, clip, volume));
		}

		/// <summary>
		/// The magnitude spectrum, in numSamples bins, of the 2 × numSamples samples that the source
		/// plays from now on; silence gives zeros.
		/// </summary>
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			int n = numSamples * 2;
			float[] re = new float[n], im = new float[n];
			foreach (var (sound, at, main) in playing)
			{
				int frames = sound.data.Length / sound.channels, first = (int)((Time.realtime - at) * sound.frequency);
				for (int i = 0; i < n; i++)
				{
					int frame = main && loop ? (first + i) % frames : first + i;
					if (frame < frames) re[i] += sound.data[frame * sound.channels + Math.Min(channel, sound.channels - 1)] * volume;
				}
			}
			if (window == FFTWindow.BlackmanHarris)
				for (int i = 0; i < n; i++)
				{
					double phase = 2 * Math.PI * i / (n - 1);
					re[i] *= (float)(0.35875 - 0.48829 * Math.Cos(phase) + 0.14128 * Math.Cos(2 * phase) - 0.01168 * Math.Cos(3 * phase));
				}
			Fft(re, im);
			var spectrum = new float[numSamples];
			for (int k = 0; k < numSamples; k++) spectrum[k] = MathF.Sqrt(re[k] * re[k] + im[k] * im[k]) * 2 / n;
			return spectrum;
		}

		/// <summary>In-place radix-2 Cooley-Tukey transform; the length is a power of two.</summary>
		static void Fft(float[] re, float[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j ^= bit;
				if (i < j)
				{
					(re[i], re[j]) = (re[j], re[i]);
					(im[i], im[j]) = (im[j], im[i]);
				}
			}
			for (int length = 2; length <= n; length <<= 1)
				for (int k = 0; k < length / 2; k++)
				{
					float wr = (float)Math.Cos(-2 * Math.PI * k / length), wi = (float)Math.Sin(-2 * Math.PI * k / length);
					for (int i = k; i < n; i += length)
					{
						int b = i + length / 2;
						float xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
						re[b] = re[i] - xr;
						im[b] = im[i] - xi;
						re[i] += xr;
						im[i] += xi;
					}
				}
		}
	}
}
