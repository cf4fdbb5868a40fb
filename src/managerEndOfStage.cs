/*
 * Ends a stage when triggerStageEnd is called with a hero. That call saves a new best time, swaps
 * the sprite to its broken texture, freezes the heroes with long action-wait and invincibility
 * timers, and starts timerAnimateFinish. Update then drives performFinishAnimation, which spawns
 * rescue-tree effects while the finish timer is above 40 and, when the timer runs out, sets
 * stageStatus and marks the stage completed in records_completedWorlds. The activated flag makes
 * the trigger fire only once, and preventCelebration shortens the finish and drops every sound,
 * flash and effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class managerEndOfStage : MonoBehaviour
{
	/// <summary>
	/// Chooses the tree prefab: 0 spawns EffectRescuetree, and any other value spawns
	/// EffectRescuetree2.
	/// </summary>
	public int stageEndType;

	public bool preventCelebration;

	public bool finished;

	public bool activated;

	/// <summary>
	/// Counts down from 140 or 50 once triggered; the tree timer only runs while this is above 40.
	/// </summary>
	public float timerAnimateFinish;

	public float timerGenerateTreeEffect;

	public Texture2D tex2d_unbroken;

	public Texture2D tex2d_broken;

	private managerGameData gameData;

	/// <summary>
	/// Must be true for triggerStageEnd to do anything.
	/// </summary>
	public bool awoken = true;

	public Renderer spriteRenderer;

	public managerEndOfStage()
	{
	}

	/// <summary>
	/// Called every frame from Update; before triggerStageEnd sets the timers, both are 0 and
	/// nothing happens.
	/// </summary>
	private void performFinishAnimation()
	{
		// With the celebration the finish lasts 140 units, about 4.6 s at 30 per second. The
		// completion record is written once, on the frame the timer drops below 1, because the
		// timer is 0 afterward.
		if (this.timerAnimateFinish > 0f)
		{
			this.timerAnimateFinish -= 30f * Time.deltaTime;
			if (this.timerAnimateFinish < 1f)
			{
				this.timerAnimateFinish = 0f;
				this.gameData.stageStatus = 1;
				// Worlds 7 and -1 get no completion entry. For other worlds the stage list is
				// taken as an IList, its currentStage slot is set to 1, and the list is stored
				// back at the same world index.
				if (this.gameData.currentWorld != 7 && this.gameData.currentWorld != -1)
				{
					var item = this.gameData.records_completedWorlds[this.gameData.currentWorld] as System.Collections.IList;
					item[this.gameData.currentStage] = 1;
					this.gameData.records_completedWorlds[this.gameData.currentWorld] = item;
				}
			}
		}
		// Trees spawn only while timerAnimateFinish is above 40, which is the first 100 of 140
		// units (about 3.3 s). Each tree needs 9 units of the tree timer, about 0.3 s, so roughly
		// eleven spawn. With preventCelebration the window is only 10 units, and the spawn is
		// skipped anyway.
		if (this.timerGenerateTreeEffect > 0f && this.timerAnimateFinish > 40f)
		{
			this.timerGenerateTreeEffect -= 30f * Time.deltaTime;
			if (this.timerGenerateTreeEffect < 1f)
			{
				// Resets to 10 rather than 0, so the next tree waits a full cycle.
				this.timerGenerateTreeEffect = 10f;
				if (!this.preventCelebration)
				{
					this.gameData.playSoundEffect(18);
					GameObject gameObject;
					if (this.stageEndType == 0)
					{
						gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectRescuetree")) as GameObject;
					}
					else
					{
						gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectRescuetree2")) as GameObject;
					}
					managerEffectRescueTree managerEffectRescueTree = gameObject.GetComponent(typeof(managerEffectRescueTree)) as managerEffectRescueTree;
					// The tree starts at this object's position, moved 6 up and 2 along its own z
					// axis. Its horizontal speed is an integer from -15 to 14, because
					// Random.Range excludes its int maximum, and its upward speed is 50.
					gameObject.transform.position = base.gameObject.transform.position;
					gameObject.transform.Translate(new Vector3(0f, 6f, 2f));
					managerEffectRescueTree.movement = new Vector3((float)UnityEngine.Random.Range(-15, 15), 50f, 0f);
					// This prop is not positioned here, so it appears wherever its prefab places
					// it.
					UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater"));
				}
			}
		}
	}

	private void Start()
	{
		this.gameData = managerGameData.Instance;
		// Reading material gives this renderer its own material instance, so the texture swaps
		// here and in triggerStageEnd change only this sprite.
		this.spriteRenderer.material.SetTexture("_MainTex", this.tex2d_unbroken);
	}

	private void Update()
	{
		this.performFinishAnimation();
	}

	/// <summary>
	/// Compares the rounded-up run time with currentBestTime. Only if it is strictly lower does it
	/// store it, raise displayBestTimeMessage and write it as a string into saveData.
	/// </summary>
	private void updateStageBestTime()
	{
		bool flag = false;
		// The ceiling is compared and stored. For example, 41.3 seconds is saved as 42 and beats
		// only a best above 42.
		int num = Mathf.CeilToInt(this.gameData.runningStageTime);
		// A tie does not count: 42 against a best of 42 leaves everything unchanged.
		if (num < this.gameData.currentBestTime)
		{
			this.gameData.displayBestTimeMessage = true;
			this.gameData.currentBestTime = num;
			flag = true;
		}
		// For worlds 2 to 6 the slot is (world - 1) * 10 + stage - 1, so world 4 stage 7 goes to
		// 36. World 1, and stages outside 1 to 10, are kept in currentBestTime only.
		if (flag)
		{
			if (this.gameData.currentWorld == 2)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[10] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[11] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[12] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[13] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[14] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[15] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[16] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[17] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[18] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[19] = this.gameData.currentBestTime.ToString();
				}
			}
			if (this.gameData.currentWorld == 3)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[20] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[21] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[22] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[23] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[24] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[25] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[26] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[27] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[28] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[29] = this.gameData.currentBestTime.ToString();
				}
			}
			if (this.gameData.currentWorld == 4)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[30] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[31] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[32] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[33] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[34] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[35] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[36] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[37] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[38] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[39] = this.gameData.currentBestTime.ToString();
				}
			}
			if (this.gameData.currentWorld == 5)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[40] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[41] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[42] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[43] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[44] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[45] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[46] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[47] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[48] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[49] = this.gameData.currentBestTime.ToString();
				}
			}
			if (this.gameData.currentWorld == 6)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[50] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[51] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[52] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[53] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[54] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[55] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[56] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[57] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[58] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[59] = this.gameData.currentBestTime.ToString();
				}
			}
			if (this.gameData.currentWorld == 7)
			{
				if (this.gameData.currentStage == 1)
				{
					this.gameData.saveData[60] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 2)
				{
					this.gameData.saveData[61] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 3)
				{
					this.gameData.saveData[62] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 4)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 5)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 6)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 7)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 8)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 9)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
				if (this.gameData.currentStage == 10)
				{
					this.gameData.saveData[63] = this.gameData.currentBestTime.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Runs once per stage: the activated flag set below makes later calls do nothing, and awoken
	/// must already be true.
	/// </summary>
	public void triggerStageEnd(managerAIHero managerai)
	{
		if (!this.activated && this.awoken)
		{
			// The best time is taken before anything else changes here, so runningStageTime is
			// read at the moment of the trigger.
			this.updateStageBestTime();
			if (!this.preventCelebration)
			{
				this.gameData.playNewBG(0, 0, "Success");
				this.gameData.playSoundEffect(15);
			}
			// Set in both modes; nothing in this class clears it again.
			this.gameData.preventPowerChange = true;
			if (!this.preventCelebration)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectFlash1")) as GameObject;
				gameObject.transform.position = base.gameObject.transform.position;
				gameObject.transform.Translate(0f, 12f, -3f);
			}
			this.spriteRenderer.material.SetTexture("_MainTex", this.tex2d_broken);
			// Without celebration the finish is 50 units, about 1.6 s, leaving only 10 units above
			// the tree threshold of 40.
			if (this.preventCelebration)
			{
				this.timerAnimateFinish = 50f;
			}
			else
			{
				this.timerAnimateFinish = 140f;
			}
			this.timerGenerateTreeEffect = 10f;
			this.activated = true;
			if (!this.preventCelebration)
			{
				// The hero is made to attack and a prop_attackEater is placed on it; unlike the
				// one in performFinishAnimation, this spawn is moved to the hero.
				managerai.forcePerformAttack();
				GameObject now = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
				now.transform.position = managerai.gameObject.transform.position;
			}
			// The triggering hero's manager and every hero slot that is set get a wait of 150;
			// null slots are skipped.
			managerai.manager.timerActionWait = 150f;
			if (this.gameData.manager_hero1)
			{
				this.gameData.manager_hero1.timerInvincible = 150f;
				this.gameData.manager_hero1.timerActionWait = 150f;
			}
			if (this.gameData.manager_hero2)
			{
				this.gameData.manager_hero2.timerInvincible = 150f;
				this.gameData.manager_hero2.timerActionWait = 150f;
			}
			if (this.gameData.manager_hero3)
			{
				this.gameData.manager_hero3.timerInvincible = 150f;
				this.gameData.manager_hero3.timerActionWait = 150f;
			}
			if (this.gameData.manager_hero4)
			{
				this.gameData.manager_hero4.timerInvincible = 150f;
				this.gameData.manager_hero4.timerActionWait = 150f;
			}
		}
	}
}
