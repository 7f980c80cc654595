using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class AudioPeer:MonoBehaviour
{
	//take audio data, spectrum data
	AudioSource _audioSource;
	/// <summary>
	/// Refilled every frame and read by all visualisers; GetSpectrumData needs a power-of-two
	/// length from 64 to 8192.
	/// </summary>
	public static float[] spectrumData = new float[512 ];
	// Use this for initialization
	void Start ()
	{
		_audioSource = GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		GetSpectrumAudioSource ();
	}

	void GetSpectrumAudioSource()
	{
		_audioSource.GetSpectrumData (spectrumData,0,FFTWindow.BlackmanHarris);

	}



}
