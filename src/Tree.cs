/*
 * Swings the object about z by FRECUENCY degrees per frame and reverses direction near plus or
 * minus MAXFRECUENCY.
 */
using UnityEngine;

public class Tree : MonoBehaviour {

	public float FRECUENCY = 1f;
	public bool PlusMinus;
	public float debug;
	public float MAXFRECUENCY = 30f;
	// Use this for initialization
	void Start () {	
		PlusMinus = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(PlusMinus == true)
		transform.rotation = Quaternion.Euler(0f,0f,transform.eulerAngles.z + FRECUENCY);
		else
			transform.rotation = Quaternion.Euler(0f,0f,transform.eulerAngles.z - FRECUENCY);
		
		// eulerAngles.z reads back in 0..360, so the lower limit is tested near 360 -
		// MAXFRECUENCY. With 30, the swing turns within 30..35 going up and within 325..330 going
		// down.
		if (PlusMinus == true)
		{
			if (transform.eulerAngles.z >= MAXFRECUENCY)
			{
				if (transform.eulerAngles.z <= MAXFRECUENCY+5)
					PlusMinus = false;
			}
		
		}
		if (PlusMinus == false)
		{

			if (transform.eulerAngles.z <= 360 - MAXFRECUENCY)
			{
				if (transform.eulerAngles.z >= 360 - MAXFRECUENCY-5)
					PlusMinus = true;
			}
		}
		debug = transform.eulerAngles.z;
	}
}
