/*
 * Drives the title screen from Com.titleLevel. Awake loads the saved record score and streak,
 * keeping zero when a tag is missing, and sets the level to -1. Menu buttons then change the level
 * that Update reacts to. Level 1 plays the entry sound, hides the menu and loads the main scene
 * after 0.9 seconds; level 2 shows the result screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TitleManager : MonoBehaviour
{
	public Behaviour titleBackExploder;
	
	public GameObject titleText;
	
	public GameObject titleMenu;

	public GameObject screenMask;

	public GameObject entrySound;

	public GameObject resultScreen;

	public string dataFile;

	public TitleManager()
	{
		this.dataFile = "doesn000.sav";
	}

	public virtual void Awake()
	{
		Com.titleLevel = -1;
		Com.rcdScore = 0;
		Com.rcdStreak = 0;
		if (ES2.Exists(this.dataFile + "?tag=rcdScore"))
		{
			Com.rcdScore = ES2.Load<int>(this.dataFile + "?tag=rcdScore");
		}
		if (ES2.Exists(this.dataFile + "?tag=rcdStreak"))
		{
			Com.rcdStreak = ES2.Load<int>(this.dataFile + "?tag=rcdStreak");
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Com.titleLevel == 1)
		{
			UnityEngine.Object.Instantiate(this.entrySound);
			this.titleBackExploder.enabled = true;
			this.titleMenu.SetActive(false);
			this.screenMask.SetActive(true);
			StartCoroutine(this.LoadMain());
			// Reset to -1 so the load starts only once.
			Com.titleLevel = -1;
		}
		if (Com.titleLevel == 2)
		{
			this.resultScreen.SetActive(true);
			// Moving on to 3 stops the result screen from being activated again each frame.
			Com.titleLevel = 3;
		}
	}

	public virtual IEnumerator LoadMain()
	{
		yield return new WaitForSeconds(0.9f);
		Application.LoadLevel("scene131121a");
	}

	public virtual void ActivateTitleText()
	{
		this.titleText.SetActive(true);
	}

	public virtual void ActivateTitleMenu()
	{
		this.titleMenu.SetActive(true);
	}

	public virtual void ActivateMenuButton()
	{
		Com.titleLevel = 0;
		Com.titleCursor = 100;
	}

}
