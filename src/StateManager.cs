/*
 * Runs one play session as a staged state machine on the progress field. Awake resets the shared
 * Com values. A 2.5-second intro wait activates the game core. Each frame after that, Update
 * redraws the hit-point bars, score and streak, spawns a damage effect when flagged and toggles
 * pause on Escape. When hit points run out, it plays the outro and waits for Com.remains to reach
 * zero before setting Com.knockOut. RecordScore, RiseHpBlink and the Enable and StartBGM methods
 * are not called by Update.
 */
using System;
using UnityEngine;

[Serializable]
public class StateManager : MonoBehaviour
{
	public GameObject tSC;

	public GameObject tST;

	public GameObject tRD;

	public GameObject tGS;

	public GameObject tGO;

	public GameObject tGR;
	
	public GameObject tRC;

	public GameObject tRC2;

	public GameObject tRC3;

	public GameObject gameCore;

	public GameObject damageEffect;

	public GameObject hpDisplay;

	public GameObject hpBlink;

	public GameObject scoreDisplay;

	public GameObject streakDisplay;

	public string dataFile;

	private float maxHitPoint;

	private int hpBarLength;

	/// <summary>
	/// Stage of the session: 0 intro wait, 1 activate the core, 2 playing, 3 waiting for
	/// Com.remains to reach zero, 4 knocked out. The checks run in sequence, so stages 0 to 2 can
	/// all run in one frame.
	/// </summary>
	private short progress;

	private string hpBar;

	/// <summary>
	/// Highest streak reached this session, compared with Com.rcdStreak by RecordScore.
	/// </summary>
	private int draftRcdStreak;

	public float tempTime;

	public StateManager()
	{
		this.dataFile = "doesn000.sav";
		this.maxHitPoint = 15;
	}
	
	public virtual void Awake()
	{
		Com.hitPoint = this.maxHitPoint;
		Com.score = 0;
		Com.streak = 0;
		Com.damaged = false;
		Com.pause = false;
		Com.answer = 0;
		Com.remains = 0;
		Com.progress = 0;
		Com.blockNumber = 0;
		Com.exactitude = true;
		Com.disposal = false;
		Com.knockOut = false;
	}
	
	public virtual void Start()
	{
		this.animation.Play("IntroManager");
	}
	
	public virtual void Update()
	{
		if (this.progress == 0)
		{
			this.tempTime = this.tempTime + Time.deltaTime;
			if (!(this.tempTime <= 2.5f))
			{
				this.progress = (short)1;
			}
		}
		if (this.progress == 1)
		{
			this.gameCore.SetActive(true);
			this.progress = (short)2;
		}
		if (this.progress == 2)
		{
			// The solid bar rounds down and the blink bar below rounds up, so a partly lost tenth
			// shows only on the blink bar. For example, 13 of 15 hit points gives 8.67, which is 8
			// solid and 9 blinking bars.
			this.hpBarLength = Mathf.FloorToInt(Com.hitPoint / this.maxHitPoint * 10);
			print(this.hpBarLength);
			// Reset to null so the appends start empty; at zero length the text is null.
			this.hpBar = null;
			while (0 < this.hpBarLength)
			{
				this.hpBar += "|";
				this.hpBarLength--;
			}
			((TextMesh)this.hpDisplay.GetComponent(typeof(TextMesh))).text = this.hpBar;
			this.hpBarLength = Mathf.CeilToInt(Com.hitPoint / this.maxHitPoint * 10);
			print(this.hpBarLength);
			this.hpBar = null;
			while (0 < this.hpBarLength)
			{
				this.hpBar += "|";
				this.hpBarLength--;
			}
			((TextMesh)this.hpBlink.GetComponent(typeof(TextMesh))).text = this.hpBar;
			((TextMesh)this.scoreDisplay.GetComponent(typeof(TextMesh))).text = Com.score.ToString("0000000");
			((TextMesh)this.streakDisplay.GetComponent(typeof(TextMesh))).text = Com.streak.ToString();
			if (Com.streak > this.draftRcdStreak)
			{
				this.draftRcdStreak = Com.streak;
			}
			if (Com.damaged)
			{
				Com.damaged = false;
				UnityEngine.Object.Instantiate(this.damageEffect);
			}
			// Runs once, because progress moves to 3 and stage 2 is left.
			if (!(Com.hitPoint > 0))
			{
				UnityEngine.Object.Destroy(GameObject.Find("BlockController"));
				this.animation.Play("OutroManager", PlayMode.StopAll);
				Camera.main.audio.Stop();
				this.progress = (short)3;
			}
			if (Input.GetKeyUp("escape"))
			{
				if (!Com.pause)
				{
					// Escape toggles pause by freezing scaled time; Update still runs at timeScale
					// 0, so a second press resumes.
					Time.timeScale = 0;
					Com.pause = true;
				}
				else
				{
					Time.timeScale = 1;
					Com.pause = false;
				}
			}
		}
		if (this.progress == 3 && Com.remains == 0)
		{
			Com.knockOut = true;
			this.progress = (short)4;
		}
	}

	public virtual void RecordScore()
	{
		// Ties count as not beaten. Beating both records saves both tags and shows tRC; beating
		// one saves its tag and shows tRC2 or tRC3; otherwise tGR is shown.
		if (Com.score > Com.rcdScore && this.draftRcdStreak > Com.rcdStreak)
		{
			Com.rcdScore = Com.score;
			Com.rcdStreak = this.draftRcdStreak;
			ES2.Save(Com.rcdScore, this.dataFile + "?tag=rcdScore");
			ES2.Save(Com.rcdStreak, this.dataFile + "?tag=rcdStreak");
			this.tRC.SetActive(true);
		}
		else if (Com.score > Com.rcdScore)
		{
			Com.rcdScore = Com.score;
			ES2.Save(Com.rcdScore, this.dataFile + "?tag=rcdScore");
			this.tRC2.SetActive(true);
		}
		else if (this.draftRcdStreak > Com.rcdStreak)
		{
			Com.rcdStreak = this.draftRcdStreak;
			ES2.Save(Com.rcdStreak, this.dataFile + "?tag=rcdStreak");
			this.tRC3.SetActive(true);
		}
		else
		{
			this.EnableTGR();
		}
	}

	public virtual void EnableTSC()
	{
		this.tSC.SetActive(true);
	}

	public virtual void EnableTST()
	{
		this.tST.SetActive(true);
	}

	public virtual void EnableTRD()
	{
		this.tRD.SetActive(true);
	}

	public virtual void EnableTGS()
	{
		this.tGS.SetActive(true);
	}

	public virtual void StartBGM()
	{
		Camera.main.audio.Play();
	}

	public virtual void EnableTGO()
	{
		this.tGO.SetActive(true);
	}

	public virtual void EnableTGR()
	{
		this.tGR.SetActive(true);
	}

	/// <summary>
	/// Puts the blink bar text, which hpBar holds after the last Update, on the solid bar, bringing
	/// it up to the blink bar's length.
	/// </summary>
	public virtual void RiseHpBlink()
	{
		((TextMesh)this.hpDisplay.GetComponent(typeof(TextMesh))).text = this.hpBar;
	}

}
