/*
 * Plays its own animation on start, then waits for a mouse button release. It then plays the entry
 * sound, fades the screen out and reloads the main scene after 0.9 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WaitRetrial : MonoBehaviour
{
	public GameObject fadeMask;
	
	public GameObject entrySound;

	public WaitRetrial()
	{
	}

	public virtual void Start()
	{
		this.animation.Play();
	}

	public virtual void Update()
	{
		// Checks the left, right and middle buttons; the first release starts the restart, once.
		for (int i = 0; i < 3; i++)
		{
			if (Input.GetMouseButtonUp(i))
			{
				UnityEngine.Object.Instantiate(this.entrySound);
				this.fadeMask.SetActive(true);
				this.fadeMask.animation.Play("TScreenFadeOut");
				StartCoroutine(this.MainRestart());
				// Disabling stops further Update calls, so later clicks cannot start another
				// reload; the running coroutine continues.
				this.enabled = false;
				return;
			}
		}
	}

	public virtual IEnumerator MainRestart()
	{
		yield return new WaitForSeconds(0.9f);
		Application.LoadLevel("scene131121a");
	}

}
