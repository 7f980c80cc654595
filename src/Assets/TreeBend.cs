/*
 * Each frame, sums spectrum bins 0–255 from AudioPeer into a loudness value and drives the "_Bend"
 * float of this renderer's tree material with it.
 */
using UnityEngine;

public class TreeBend : MonoBehaviour {
	Renderer rend;
	public float mag;




	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		rend.material.shader = Shader.Find("CM163/TreeShader");
	
	}
	
	// Update is called once per frame
	void Update () {


		int bandnum = 1;

		float[] bandDecrease = new float[bandnum];
		float band = 0;
		int sampledivider = 256;
		for (int i = 0; i < sampledivider; i++)
		{
			if (i < sampledivider * (band + 1) / bandnum)
			{
				bandDecrease[(int)band] += AudioPeer.spectrumData[i] / (512 / bandnum); //512 raw data ranges from 0-1
			}
			else
			{
				band++;
				i--;
			}
		}

		for (int i = 0; i < bandnum; i++)
		{

			// Silence yields 0.5. Each 0.01 of averaged sum adds 1. The clamp caps the bend at
			// 100.
			bandDecrease[i] = 0.5f + bandDecrease[i] * 100f;

			if (bandDecrease[i] > 100f)
			{
				bandDecrease[i] = 100f;
			}
		}

	   mag = bandDecrease [0];
	   rend.material.SetFloat ("_Bend", mag);
	}
}
