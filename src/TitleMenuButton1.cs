/*
 * Menu button that sets Com.titleLevel to 1 when clicked at level 0. It shares Com.titleCursor
 * codes with TitleMenuButton2: 100 highlights it, 102 unhighlights it, and entering it at 103
 * highlights it and passes 104 on.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleMenuButton1 : MonoBehaviour
{
	public GameObject titleMenu;
	
	public TitleMenuButton1()
	{
	}

	public virtual void Update()
	{
		if (Com.titleCursor == 100)
		{
			this.animation.Play("TMBMouseEnter");
			this.audio.Play();
			Com.titleCursor = 101;
		}
		if (Com.titleCursor == 102)
		{
			this.ButtonOffEffect();
			Com.titleCursor = 103;
		}
	}

	public virtual void OnMouseDown()
	{
		if (Com.titleLevel == 0)
		{
			Com.titleLevel = 1;
			Com.titleCursor = -1;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (Com.titleLevel == 0 && Com.titleCursor == 103)
		{
			this.animation.Play("TMBMouseEnter");
			this.audio.Play();
			Com.titleCursor = 104;
		}
	}

	public virtual void ButtonOffEffect()
	{
		this.animation.Play("TMBMouseExit");
	}

}
