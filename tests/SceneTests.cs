/*
 * Drives the scene's behaviours through the stub engine and checks what they produce. Frames fills
 * the shared static spectrum for each loudness, sends Update and reads back one value. Bends and
 * ParticlesFollowLoudness use it on single GameObjects after Start. ExamplePlaysTheScene writes
 * two generated WAV files, feeds Scene.Main four lines and parses the rows it prints.
 */
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine;
using Xunit;

// the tests that set the shared AudioPeer.spectrumData stay in this class
public class SceneTests
{
	// a frame for each loudness of the spectrum's lower half, the upper half loud
	static float[] Frames (GameObject o, Func<float> read, params float[] lower) => lower.Select (v => {
		// Bins 0 to 255 take the given loudness and bins 256 to 511 take 1.
		for (int i = 0; i < 512; i++)
			AudioPeer.spectrumData[i] = i < 256 ? v : 1;
		o.SendMessage ("Update");
		return read ();
	}).ToArray ();

	static void Bends<T> (string shader) where T : MonoBehaviour, new ()
	{
		var o = new GameObject ();
		var material = o.AddComponent<Renderer> ().material;
		o.AddComponent<T> ();
		o.SendMessage ("Start");
		Assert.Equal (shader, material.shader.name);
		Assert.Equal (new[] { 0.5f, 0.6953125f, 100 }, Frames (o, () => material.floats["_Bend"], 0, 1 / 256f, 10));
	}

	[Fact]
	public void TreeAndBlackBend ()
	{
		Bends<TreeBend> ("CM163/TreeShader");
		Bends<Blackbend> ("CM163/Blackshader");
	}

	[Fact]
	public void ParticlesFollowLoudness ()
	{
		var o = new GameObject ();
		var ps = o.AddComponent<ParticleSystem> ();
		o.AddComponent<ParticleScript> ();
		o.SendMessage ("Start");
		Assert.True (ps.isPlaying);
		Assert.Equal (new[] { 0f, 43 }, Frames (o, () => ps.particleCount, 0.0007f, 0.002f));
	}

	static string Wav (string name, float gain)
	{
		var path = Path.GetTempPath () + name + ".wav";
		WaveFileWriter.CreateWaveFile16 (path, new SignalGenerator { Gain = gain }.Take (TimeSpan.FromSeconds (1)));
		return path;
	}

	[Fact]
	public void ExamplePlaysTheScene ()
	{
		var output = new StringWriter ();
		// These four lines give four frames, and the second and fourth hold a space, which
		// GetKeyDown reads as the space key.
		Console.SetIn (new StringReader ("\n \n\n \n"));
		Console.SetOut (output);
		Scene.Main (new[] { Wav ("silent", 0), Wav ("loud", 0.9f) });
		var f = output.ToString ().Split ('\n').Select (line => line.Split (' ')).ToArray ();
		Assert.Equal (new[] { "silent", "0.5", "0.5", "0", "0" }, f[0]);
		Assert.Equal (("loud", "25"), (f[1][0], f[1][4]));
		Assert.All (f[2][1..4], v => Assert.True (float.Parse (v) > 0.5f));
		Assert.Equal ("silent", f[3][0]);
	}
}
