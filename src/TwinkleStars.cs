/*
 * Keeps this object parked at x -60. Once ct passes the random timer, it moves the object for a
 * single frame to a random spot with x from -11 to 11 and y from -8 to -2.
 */
using System;
using UnityEngine;

[Serializable]
public class TwinkleStars : MonoBehaviour
{
	private float timer;

	private float ct;

	public TwinkleStars()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.ct += Time.deltaTime;
		this.transform.position = new Vector3(-60, this.transform.position.y, this.transform.position.z);
		if (!(this.ct <= this.timer))
		{
			this.transform.position = new Vector3(UnityEngine.Random.Range(-11f, 11f), UnityEngine.Random.Range(-8f, -2f), this.transform.position.z);
			this.timer = UnityEngine.Random.Range(0.06f, 0.01f);
			this.ct = 0;
		}
	}

}
