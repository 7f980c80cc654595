// Does the Unity player's and the scene's part.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Main builds the scene by hand, with one GameObject for each part, and runs one frame for
	/// each line read from standard input.
	/// </summary>
	public static void Main (string[] args)
	{
		var speaker = new GameObject ();
		var source = speaker.AddComponent<AudioSource> ();
		speaker.AddComponent<AudioPeer> ();
		var ctl = speaker.AddComponent<control> ();
		ctl.beatsies = source;
		// Each argument is read as the path of a WAV file, and each file becomes one clip.
		ctl.audios = args.Select (path => new AudioClip (path)).ToArray ();
		ctl.PS = new GameObject ().AddComponent<ParticleSystem> ();
		var ps = new GameObject ().AddComponent<ParticleSystem> ();
		ps.gameObject.AddComponent<ParticleScript> ();
		var tree = new GameObject ().AddComponent<Renderer> ();
		tree.gameObject.AddComponent<TreeBend> ();
		var black = new GameObject ().AddComponent<Renderer> ();
		black.gameObject.AddComponent<Blackbend> ();
		// Only the speaker's object is listed for its three components, because SendMessage
		// already reaches every component on an object.
		var scene = new Component[] { source, ctl.PS, ps, tree, black }.Select (c => c.gameObject).ToArray ();
		foreach (var o in scene)
			o.SendMessage ("Start");
		source.Play ();
		// After each frame, playback moves on by a sixtieth of a second, for example 44100 / 60 =
		// 735 samples.
		for (string line; (line = Console.ReadLine ()) != null; source.timeSamples += source.clip.frequency / 60) {
			Input.keys = line;
			foreach (var o in scene)
				o.SendMessage ("Update");
			// Prints one row per frame with the clip name, both bends and both particle counts.
			Console.WriteLine ($"{source.clip.name} {tree.material.floats["_Bend"]} {black.material.floats["_Bend"]} {ps.particleCount} {ctl.PS.particleCount}");
		}
	}
}
