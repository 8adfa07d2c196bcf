/*
 * Runs each round of the memory game through Com.progress. Phase 0 starts a round: it sets
 * exactitude, sets remains to sequence, sets an 11-second limit and shuffles order1. Phase 1
 * resets the placement counters, and phase 2 places one numbered block every 0.4 seconds. Phase 3
 * counts down while the player clicks, and phase 4 plays the hit sounds and returns to 3. When
 * Com.remains reaches 0, the round is scored, the level and streak are updated, and progress
 * returns to 0.
 */
using UnityEngine;

[System.Serializable]
public class PutBlocks : MonoBehaviour {

	public int[] order1;
	public Transform[] posTable;
	public GameObject[] blocks;
	public string[] blockVars;
	public GameObject block01;
	public GameObject block02;
	public GameObject block03;
	public GameObject block04;
	public GameObject block05;
	public AudioClip impactA;
	public AudioClip impactB;
	public int level = 0;
	public int blocksMax = 12;
	public int sequence;
	public float timeLimit;
	public int bonusPoint;
	private float rrA;
	private float rrB;
	private float ct;
	private int bc;

	public virtual void Awake () {
		Com.progress = 0;
		
		level = 0;
		// The first round has three blocks; later rounds take sequence from level.
		sequence = 3;

		blockVars[0] = "BlockNumber01";
		blockVars[1] = "BlockNumber02";
		blockVars[2] = "BlockNumber03";
		blockVars[3] = "BlockNumber04";
		blockVars[4] = "BlockNumber05";
		blockVars[5] = "BlockNumber06";
		blockVars[6] = "BlockNumber07";
		blockVars[7] = "BlockNumber08";
		blockVars[8] = "BlockNumber09";
		blockVars[9] = "BlockNumber10";
		blockVars[10] = "BlockNumber11";
		blockVars[11] = "BlockNumber12";
		
		// order1 maps the n-th block to a slot: block n is placed at posTable[order1[n-1] - 1].
		order1[0] = 3;
		order1[1] = 1;
		order1[2] = 2;
		order1[3] = 5;
		order1[4] = 4;
		order1[5] = 7;
		order1[6] = 11;
		order1[7] = 9;
		order1[8] = 6;
		order1[9] = 12;
		order1[10] = 10;
		order1[11] = 8;
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
		if(Com.progress == 0) {
			Com.exactitude = true;

			Com.progress = 1;

			// Each block that leaves calls KillObject and lowers remains; zero ends the round.
			Com.remains = sequence;
		
			timeLimit = 11;
			
			ChangeOrder();
		}

		if(Com.progress == 1) {
			Debug.Log("Check Point 1!");

			bc = 0;
			rrA = 0.995f;
			rrB = 0.980f;

			ct = 0;

			Com.progress = 2;
		}
		
		if(Com.progress == 2) {
			// bc counts the blocks placed so far; once sequence blocks are out, the answer phase
			// starts.
			if(bc > (sequence - 1)) {
				Debug.Log("Check Point 2-1!");
				Com.progress = 3;
			}else{
				if(ct > 0.4f) {
					Debug.Log("Check Point 2-2!");
					DisplayBlocks();

					bc++;

					// Lower thresholds make special blocks likelier later in a round. For example,
					// the third block gets block03 when Random.value exceeds 0.995 × 0.96², about
					// 0.917, an 8% chance, until a block03 appears and resets rrA.
					rrA *= 0.960f;
					rrB *= 0.925f;

					ct = 0;
				}else{
					ct += Time.deltaTime;
					Debug.Log("Check Point 2-3!" + ct);
				}
			}
		}
		
		// A correct click sets 4; this plays the impact sounds once and returns to phase 3.
		if(Com.progress == 4) {
			Com.progress = 3;
			audio.PlayOneShot(impactA, 0.85f);
			audio.PlayOneShot(impactB, 0.9f);
		}
		
		if(Com.remains == 0) {

			// Example: level 24 with streak 12 gives (24/12)*1000*(12/6) = 4000 bonus. Integer
			// division makes the bonus 0 below level 12 or below streak 6.
			if(Com.exactitude) {
				level++;
				Com.streak++;
				bonusPoint = ((level / 12) * 1000) * (Com.streak / 6);
				Com.score += bonusPoint;
			}else{
				Com.streak = 0;
				// A failed round above level 18 drops the level to a multiple of 12; for example,
				// 23 becomes 12.
				if(level > 18) {
					level = ((level / 12) * 12);
				}
			}
			
			Com.progress = 0;
			
			Com.answer = 0;

			// Example: at level 18, Random.Range(2, 4) returns 2 or 3, so the round has 5 or 6
			// blocks. The clamp keeps the count between 3 and blocksMax.
			sequence = Mathf.Clamp(((Random.Range((level / 9), (level / 6 + 1)) + 3)), 3, blocksMax);
		
		}
		
		if(Com.progress == 3) {
			timeLimit -= Time.deltaTime;
		
			// Running out of time counts as a wrong answer, which sends the blocks toward the
			// camera.
			if(timeLimit < 0) {
				Com.exactitude = false;
			}
		}
	}
	
	/// <summary>
	/// Rotates order1 left once or twice (Random.Range(1, 3)), then swaps the first entry once with
	/// an entry at index 1 to 10.
	/// </summary>
	public virtual void ChangeOrder () {
		int i = 0;
		int j;
		int k;
		for (i = Random.Range(1, 3); i > 0; i--) {
			j = 0;
			k = order1[j];
			for (j = 0; j < 11; j++) {
				order1[j] = order1[(j + 1)];
			}
			// After the loop j is 11, so the saved first entry goes into the last slot.
			order1[j]  = k;
		}
		for (i = Random.Range(1, 2); i > 0; i--) {
			j = Random.Range(1, 11);
			k = order1[0];
			order1[0] = order1[j];
			order1[j] = k;
		}
	}
	
	/// <summary>
	/// Instantiates sequence blocks in one pass. It picks block03, block01 or block02 by level and
	/// a per-block factor j, which shrinks by 0.98 each step.
	/// </summary>
	public virtual void MakeBlocks () {
		float j = 1f;
		for (int i = 0; i < sequence; i++) {
			if (level > 17 && !(Random.value <= j * 0.0f)) {
				blocks[i] = (GameObject)(Instantiate(block03));
			} else if (level > 11 && !(Random.value <= j * 0.92f)) {
				blocks[i] = (GameObject)(Instantiate(block01));
			} else {
				blocks[i] = (GameObject)(Instantiate(block02));
			}
			j *= 0.980f;
		}
	}
	
	public virtual void DisplayBlocks () {
		
		// Past level 17, a Random.value above rrA gives block03. Otherwise, past level 11, a value
		// above rrB gives block01. In every other case the block is block02.
		if (level > 17 && !(Random.value <= rrA)) {
			blocks[bc] = (GameObject)(Instantiate(block03));
			rrA = 0.995f;
		} else if (level > 11 && !(Random.value <= rrB)) {
			blocks[bc] = (GameObject)(Instantiate(block01));
			rrB = 0.980f;
		} else {
			blocks[bc] = (GameObject)(Instantiate(block02));
		}
		
		// Adding BlockNumberNN by name gives the bc-th block the number that GetBlockNumber
		// reports, so the n-th placed block is block n.
		blocks[bc].AddComponent(blockVars[bc]);
		// The block is placed one unit above its table slot.
		blocks[bc].transform.position = new Vector3(
			posTable[order1[bc] - 1].position.x,
			(posTable[order1[bc] - 1].position.y + 1),
			posTable[order1[bc] - 1].position.z
		);
	}
	
	public virtual void Main () {
	}
	
}
