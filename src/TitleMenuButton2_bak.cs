/*
 * Menu button that sets Com.titleLevel to 2 on click and cross-fades hover animations on mouse
 * enter and exit, skipping the exit fade at level 3.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleMenuButton2_bak : MonoBehaviour
{
	public TitleMenuButton2_bak()
	{
	}
	
	public virtual void Update()
	{
	}

	public virtual void OnMouseDown()
	{
		Com.titleLevel = 2;
	}

	public virtual void OnMouseEnter()
	{
		this.animation.CrossFadeQueued("TMBMouseEnter", 0.1f, QueueMode.PlayNow);
	}

	public virtual void OnMouseExit()
	{
		if (Com.titleLevel != 3)
		{
			this.animation.CrossFadeQueued("TMBMouseExit", 0.1f, QueueMode.PlayNow);
		}
	}

}
