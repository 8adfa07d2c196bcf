/*
 * Menu button that sets Com.titleLevel to 2 when clicked at level 0. With TitleMenuButton1's
 * cursor codes, 104 unhighlights it and sets 101; entering it at 101 highlights it and sets 102.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleMenuButton2 : MonoBehaviour
{
	public TitleMenuButton2()
	{
	}

	public virtual void Update()
	{
		if (Com.titleCursor == 104)
		{
			this.ButtonOffEffect();
			Com.titleCursor = 101;
		}
	}

	public virtual void OnMouseDown()
	{
		if (Com.titleLevel == 0)
		{
			Com.titleLevel = 2;
			Com.titleCursor = 105;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (Com.titleLevel == 0 && Com.titleCursor == 101)
		{
			this.animation.Play("TMBMouseEnter");
			this.audio.Play();
			Com.titleCursor = 102;
		}
	}

	public virtual void ButtonOffEffect()
	{
		this.animation.Play("TMBMouseExit");
	}

}
