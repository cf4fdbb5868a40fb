// The boss stages through the host's builders and the real prefabs: each boss's phases, its fall, its
// flag, the goal let down, the stage cleared, world select after it, and the ending (jobs 15, 22).
using System;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BossTests : WorldTest
	{
		static readonly Type[] BossScripts = { typeof(aicontrol_bossDraculot), typeof(aicontrol_bossDraquala), typeof(aicontrol_bossShockula),
			typeof(aicontrol_bossDracuroll), typeof(aicontrol_bossFlamula), typeof(aicontrol_bossSlashula1), typeof(aicontrol_bossSlashula2),
			typeof(aicontrol_bossCountSlashulaFinal) };

		static GameObject Boss { get { return World.all.First(g => g.name.StartsWith("Boss")); } }
		static managerEnemy Enemy { get { return Boss.GetComponent<managerEnemy>(); } }
		static Component Script { get { return BossScripts.Select(t => Boss.GetComponent(t)).First(c => c != null); } }
		static int Mode { get { return (int)Script.GetType().GetField("aiMode").GetValue(Script); } }

		/// <summary>Loads the boss stage, runs it until play unlocks and holds the heroes back at the start.</summary>
		static void Play(string scene, int world, int stage)
		{
			Data.currentWorld = world;
			Data.currentStage = stage;
			Data.currentBestTime = 321;
			Load(scene);
			Game.Wait(210);
			Assert.False(Data.gameLock);
			Hero(1).movementLock = Hero(2).movementLock = true;
		}

		/// <summary>A hero attack of one element (strength 1) on the boss for one frame.</summary>
		static void Hit(string element)
		{
			var a = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Combat/Attack"))).GetComponent<managerAttackZone>();
			typeof(managerAttackZone).GetField("attackProperty" + element).SetValue(a, 1);
			a.attackStrength = 1;
			a.transform.position = Boss.transform.position;
			Game.Wait(1);
			UnityEngine.Object.Destroy(a.gameObject);
			Game.Wait(1);
		}

		/// <summary>Each boss blocks an element its first phase does not allow, falls to the hits its phases
		/// allow (hits cycle through the given elements every 10 frames, only in the given mode if not -1),
		/// writes its flag at once and lets the goal down; a hero at the goal then clears the stage. World
		/// select then rates the boss's world, and shows world 7 once the five flags are "1".</summary>
		[Theory]
		[InlineData("scene_world1_10", 2, 10, "Arrow", "Sword,Arrow", -1, 1, "scene_selectWorld")]
		[InlineData("scene_world2_10", 3, 10, "Fire", "Lightning", -1, 3, "scene_selectWorld")]
		[InlineData("scene_world3_10", 4, 10, "Sword", "Lightning,Hammer", -1, 5, "scene_selectWorld")]
		[InlineData("scene_world4_10", 5, 10, "Lightning", "Lightning", 1, 7, "scene_selectWorld")]
		[InlineData("scene_world5_10", 6, 10, "Lightning", "Water,Lightning", -1, 9, "scene_selectWorld")]
		[InlineData("scene_world6_2", 7, 2, "Arrow", "Sword,Arrow", -1, 1, "scene_world6_3")]
		[InlineData("scene_world6_3", 7, 3, "Arrow", "Sword,Arrow", -1, 1, "scene_world6_4")]
		[InlineData("scene_world6_4", 7, 4, "Sword", "Explosive,Sword", -1, 63, "scene_cinematic2")]
		public void EachBossFallsToItsPhasesHitsWritesItsFlagAndLetsTheGoalDown(string scene, int world, int stage, string blocked, string hits, int onlyInMode, int flag, string next)
		{
			if (world > 2 && world < 7) Data.saveData[19] = "60";
			if (world == 6) foreach (int i in new[] { 1, 3, 5, 7 }) Data.saveData[i] = "1";
			Play(scene, world, stage);
			managerEnemy e = Enemy;
			managerEndOfStage goal = One<managerEndOfStage>();
			managerEndOfStageBoss end = goal.GetComponent<managerEndOfStageBoss>();
			int hp = e.enemyHP;
			Hit(blocked);
			Assert.Equal(hp, e.enemyHP);
			Assert.Equal(0, Mode);

			string[] elements = hits.Split(',');
			for (int k = 0, f = 0; f < 6000 && e.enemyHP > 0; f += 10)
			{
				if (onlyInMode < 0 || Mode == onlyInMode) Hit(elements[k++ % elements.Length]);
				Game.Wait(8);
			}
			Assert.True(e.enemyHP < 1, "the boss falls");
			Assert.Equal(flag == 63 ? "321" : "1", Data.saveData[flag]);
			Assert.True(end.beginMovement);
			Assert.False(goal.awoken);

			// The goal comes down and wakes on the ground; the gate under it has sunk; a hero there clears the stage.
			Assert.True(Until(() => goal.awoken, 300));
			Assert.True(goal.transform.GetChild(0).GetComponent<BoxCollider>().bounds.max.y <= Scenes.GroundTop);
			managerHero h = Hero(1);
			h.movementLock = false;
			h.transform.position = new Vector3(Scenes.GoalX, Scenes.GroundTop + 3f, 0f);
			Assert.True(Until(() => Data.stageStatus == 1, 300));
			Assert.True(Game.WaitFor(next, 300));
			if (next != "scene_selectWorld") return;

			World.Step();
			FieldInfo rating = typeof(Mobile_ButtonWorld).GetField("ratingTexture", BindingFlags.Instance | BindingFlags.NonPublic);
			Mobile_ButtonWorld[] buttons = World.all.Select(g => g.GetComponent<Mobile_ButtonWorld>()).Where(b => b != null).ToArray();
			Assert.Equal("world_rating1", ((Texture2D)rating.GetValue(buttons.Single(b => b.worldIdentity == world - 1))).name);
			Assert.Contains(buttons, b => b.worldIdentity == 2);
			Assert.Equal(world == 6, buttons.Any(b => b.worldIdentity == 6));
		}

		/// <summary>Counts the new clones of the prefab over the frames, or until the condition holds (they may be gone again).</summary>
		static int Spawned(string name, int frames, Func<bool> until = null)
		{
			var seen = new System.Collections.Generic.HashSet<GameObject>(World.all.Where(g => g.name == name + "(Clone)"));
			int before = seen.Count;
			for (int i = 0; i < frames && (until == null || !until()); i++)
			{
				World.Step();
				foreach (GameObject g in World.all.Where(g => g.name == name + "(Clone)")) seen.Add(g);
			}
			return seen.Count - before;
		}

		[Fact]
		public void DraqualaThrowsFourIcyRocksWhenHurtAndItsWallShootersStopWhenItFalls()
		{
			Play("scene_world2_10", 3, 10);
			aicontrol_bossDraquala d = (aicontrol_bossDraquala)Script;
			Assert.True(Spawned("hazard_fireball", 40) > 0);
			Hit("Lightning");
			Assert.Equal(4, Enemy.enemyHP);
			Assert.Equal(1, Mode);
			GameObject rock = null;
			Assert.True(Until(() => (rock = World.all.FirstOrDefault(g => g.name == "hazard_smallrockIcy(Clone)")) != null, 130));
			Assert.Equal(20f, Math.Abs(rock.GetComponent<managerHazard>().movement.x));
			Assert.Equal(3, Spawned("hazard_smallrockIcy", 300, () => Mode == 0));
			Assert.Equal(0, Mode);
			Hit("Lightning");
			Assert.Equal(2, Enemy.enemyHP);
			Assert.True(d.shooter1.enabled && d.shooter2.enabled);
			Hit("Lightning");
			Assert.False(d.shooter1.enabled || d.shooter2.enabled);
			Assert.Equal("1", Data.saveData[3]);
		}

		[Fact]
		public void DraqualaHitBySwordStandsToThrowItsRocksThenHopsAgain()
		{
			Play("scene_world2_10", 3, 10);
			managerEnemy e = Enemy;
			int hop = e.charHopMax, speed = e.charSpeedMax;
			Hit("Sword");
			Assert.Equal(1, Mode);
			Assert.Equal(new[] { 0, 0 }, new[] { e.charHopMax, e.charSpeedMax });
			Assert.Equal(8, Spawned("hazard_smallrockIcy", 900, () => Mode == 0));
			Assert.Equal(new[] { hop, speed }, new[] { e.charHopMax, e.charSpeedMax });
		}

		[Fact]
		public void FlamulaShootsWhileFlyingAndAWaterHitGroundsItOpenForAWhile()
		{
			Play("scene_world5_10", 6, 10);
			managerEnemy e = Enemy;
			float top = Boss.transform.position.y;
			Assert.True(Spawned("hazard_fireball", 100) > 0);
			Hit("Water");
			Assert.Equal(4, e.enemyHP);
			Assert.Equal(1, Mode);
			Assert.False(e.GetComponent<managerActor>().flying);
			Assert.True(e.targettable);
			Assert.True(Until(() => Boss.transform.position.y < Scenes.GroundTop + 6f, 200));
			Assert.Equal(0, Spawned("hazard_fireball", 60));
			Assert.True(Until(() => Mode == 0, 560));
			// It climbs back at 28 until it is above its start height.
			World.Step();
			Assert.Equal(28f, e.GetComponent<managerActor>().actualSpeedVert);
			Assert.True(Until(() => Boss.transform.position.y > top, 60));
			Assert.True(e.GetComponent<managerActor>().flying && e.GetComponent<aicontrol_wavyflight>().enabled);
			Assert.False(e.targettable);
			Assert.True(Spawned("hazard_fireball", 100) > 0);
		}

		[Fact]
		public void CountSlashulaDropsItsSlasherShootsSixDarkEnergyBallsThenSpinsItsAxeOnTheGround()
		{
			Play("scene_world6_4", 7, 4);
			aicontrol_bossCountSlashulaFinal c = (aicontrol_bossCountSlashulaFinal)Script;
			GameObject slasher = c.manager_slasher.gameObject;
			Assert.Equal("Hazard", slasher.tag);
			Assert.True(Vector3.Distance(slasher.transform.position, Boss.transform.position) < 9f);
			Hit("Explosive");
			Assert.Equal(1, Mode);
			float y = slasher.transform.position.y;
			Game.Wait(30);
			Assert.Equal("Untagged", slasher.tag);
			Assert.True(slasher.transform.position.y > y + 50f);

			Assert.True(Until(() => Mode == 2, 420));
			Assert.Equal(6, Spawned("Enemy_darkEnergyBall", 1100, () => Mode == 3));
			Quaternion axe = c.doubleAxe.rotation;
			Assert.True(Until(() => Boss.GetComponent<CharacterController>().isGrounded, 400));
			Assert.NotEqual(axe, c.doubleAxe.rotation);
			Assert.True(Until(() => Mode == 0, 450));
			Assert.True(c.controllerWavyFlight.enabled);
		}

		[Fact]
		public void TheEndingPlaysItsThemeSavesAndReturnsToTheTitleAfterItsScroll()
		{
			Data.saveData[63] = "77";
			Load("scene_cinematic2");
			Game.Wait(2);
			Assert.Equal("VictoriousDay", Data.audioPlayer.clip.name);
			Assert.Equal("77", PlayerPrefs.GetString(SaveDataManager.keyPrefix + 63));
			Assert.False(Game.WaitFor("scene_title", 2300));
			Assert.True(Game.WaitFor("scene_title", 200));
		}
	}
}
