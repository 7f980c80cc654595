/*
 * Computes the same one-band loudness as the bend scripts every frame and fires bursts from the
 * attached ParticleSystem once it crosses fixed thresholds.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour {
	ParticleSystem ps;

	// Use this for initialization

	void Start () {
	
		ps = GetComponent<ParticleSystem>();
		ps.Play();
	}
	
	// Update is called once per frame
	void Update () {
	


		int bandnum = 1;

		float[] bandDecrease = new float[bandnum];
		float band = 0;
		int sampledivider = 256;
		for (int i = 0; i < sampledivider; i++) {
			if (i < sampledivider * (band + 1) / bandnum) {
				bandDecrease [(int)band] += AudioPeer.spectrumData [i] / (512 / bandnum); //512 raw data ranges from 0-1
			} else {
				band++;
				i--;
			}
		}

		for (int i = 0; i < bandnum; i++) {

			bandDecrease [i] = 0.5f + bandDecrease [i] * 100f;

			if (bandDecrease [i] > 100f) {
				bandDecrease [i] = 100f;
			}
		}

		float mag = bandDecrease [0];

		// The checks stack rather than exclude each other: mag 0.57 passes the first four and
		// emits 5+6+7+7 = 25 particles. Silence maps to 0.5, below the lowest threshold, so
		// nothing is emitted.
		if (mag >= 0.54f)
			ps.Emit (5);
		if (mag >= 0.55f)
			ps.Emit (6);
		if (mag >= 0.56f)
			ps.Emit (7);
		if (mag >= 0.57f)
			ps.Emit (7);
		if (mag >= 0.58f)
			ps.Emit (8);
		if (mag >= 0.59f)
			ps.Emit (10);

	}
}
