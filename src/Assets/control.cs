/*
 * Steps through the audios clips on beatsies, one clip per Space press, along with a 25-particle
 * burst.
 */
using UnityEngine;

public class control : MonoBehaviour
{
	public ParticleSystem PS;
	public AudioSource beatsies;
	public AudioClip[] audios;
	private int step;

	// Use this for initialization
	void Start ()
	{
		step = 0;
		beatsies.clip = audios[step];
	}

	// Update is called once per frame
	void Update ()
	{
		 if (Input.GetKeyDown(KeyCode.Space))
			{
				PS.Emit(25);
				step++;

				// After the last clip, step wraps to 0. Start only assigns clip 0 without playing
				// it.
				if (step < audios.Length)
				   {
					   beatsies.clip = audios[step];
					   beatsies.Play();
				   }
				else 
				{
					step = 0;
					beatsies.clip = audios[step];
					beatsies.Play();
				}

			}

	}
}
