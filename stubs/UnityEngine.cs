// A stand-in for the Unity engine, which can't run here.
using System.Reflection;
using NAudio.Dsp;
using NAudio.Wave;

namespace UnityEngine;

/// <summary>
/// Unity adds the required component when this class is added, but this stub ignores the type.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

public class GameObject
{
	List<Component> components = new ();
	public T AddComponent<T> () where T : Component, new () { var c = new T { gameObject = this }; components.Add (c); return c; }
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public void SendMessage (string methodName) => components.ForEach (c =>
		c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, null));
}

public class Component { public GameObject gameObject; public T GetComponent<T> () => gameObject.GetComponent<T> (); }

public class MonoBehaviour : Component { }

public class AudioClip
{
	public string name;
	public int frequency;
	public List<float> samples = new (); // the first channel
	public AudioClip (string path)
	{
		using var reader = new WaveFileReader (path);
		name = Path.GetFileNameWithoutExtension (path);
		frequency = reader.WaveFormat.SampleRate;
		for (float[] frame; (frame = reader.ReadNextSampleFrame ()) != null;)
			samples.Add (frame[0]);
	}
}

public enum FFTWindow { BlackmanHarris }

public class AudioSource : Component
{
	public AudioClip clip;
	public int timeSamples;
	bool playing;
	public void Play () { playing = true; timeSamples = 0; }
	public void GetSpectrumData (float[] spectrum, int channel, FFTWindow window)
	{
		int n = spectrum.Length * 2;
		var data = new Complex[n];
		for (int i = 0; playing && i < n && timeSamples + i < clip.samples.Count; i++)
			data[i].X = clip.samples[timeSamples + i] * (float)FastFourierTransform.BlackmannHarrisWindow (i, n);
		FastFourierTransform.FFT (true, (int)Math.Log2 (n), data);
		for (int i = 0; i < spectrum.Length; i++)
			spectrum[i] = MathF.Sqrt (data[i].X * data[i].X + data[i].Y * data[i].Y);
	}
}

/// <summary>
/// Unity's Find gives null for an unknown shader, but this stub always returns a new one.
/// </summary>
public class Shader { public string name; public static Shader Find (string name) => new () { name = name }; }

public class Material
{
	public Shader shader;
	public Dictionary<string, float> floats = new ();
	public void SetFloat (string name, float value) => floats[name] = value;
}

public class Renderer : Component { public Material material = new (); }

public class ParticleSystem : Component
{
	public bool isPlaying;
	public int particleCount;
	public void Play () => isPlaying = true;
	public void Emit (int count) => particleCount += count;
}

public enum KeyCode { Space = ' ' }

public static class Input
{
	public static string keys = "";
	public static bool GetKeyDown (KeyCode key) => keys.Contains ((char)key);
}
