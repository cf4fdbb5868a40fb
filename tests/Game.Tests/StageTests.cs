// Stage play through the host's stage builder: the referee, the heroes, the controls and HUD, the goal,
// the enemies (jobs 7, 8, 9, 10, 12).
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StageTests : WorldTest
	{
		static managerAIEnemy Enemy { get { return One<managerAIEnemy>(); } }

		/// <summary>Loads the stage (world W's stages are scene_world(W-1)_S) and runs it until play unlocks.</summary>
		static void Play(int world, int stage, string scene = null)
		{
			Data.currentWorld = world;
			Data.currentStage = stage;
			Load(scene ?? "scene_world" + (world - 1) + "_" + stage);
			Assert.True(Data.gameLock);
			Game.Wait(195);
			Assert.True(Data.gameLock);
			Game.Wait(10);
			Assert.False(Data.gameLock);
		}

		[Fact]
		public void RefereeUnlocksRunsTheClockAndFailsWhenEveryHeroFalls()
		{
			Play(2, 3);
			float t = Data.runningStageTime;
			Game.Wait(60);
			Assert.Equal(1f, Data.runningStageTime - t, 2);

			managerHero h1 = Hero(1), h2 = Hero(2);
			Referee.Hero1.transform.position = new Vector3(0, -6, 0);
			Referee.Hero2.transform.position = new Vector3(-8, -6, 0);
			Game.Wait(1);
			Assert.Equal(0, h1.charHealthCurrent);
			Assert.Equal(0, h2.charHealthCurrent);
			Assert.True(Until(() => Data.stageStatus == -1, 110));
			Game.Wait(2);
			Assert.Equal("Failure", Data.audioPlayer.clip.name);
			Assert.Equal(1, Clones("GameMessageFailure").Length);

			// A tap skips the rest of the failure only once the countdown is down to 130 ticks.
			Game.Wait(150);
			Game.Tap(480, 320);
			Assert.Equal("scene_world1_3", Application.loadedLevelName);
			Game.Wait(40);
			Game.Tap(480, 320);
			Assert.Equal("scene_selectStage", Application.loadedLevelName);
			Assert.Equal(3, Data.currentStage);
		}

		[Theory]
		[InlineData("scene_world1_3", 2, 3, 1, false, "scene_selectStage", 2, 4)]
		[InlineData("scene_world1_10", 2, 10, 1, false, "scene_selectWorld", 2, 1)]
		[InlineData("scene_world0_1", -1, 1, 1, false, "scene_world1_1", 2, 1)]
		[InlineData("scene_world6_1", 7, 1, 1, false, "scene_world6_2", 7, 2)]
		[InlineData("scene_world6_3", 7, 3, -1, false, "scene_world6_3", 7, 3)]
		[InlineData("scene_world6_3", 7, 3, -1, true, "scene_selectWorld", 7, 3)]
		public void RefereeRoutesTheEndOfAStage(string scene, int world, int stage, int status, bool quit, string next, int nextWorld, int nextStage)
		{
			Play(world, stage, scene);
			Data.forceQuitStage = quit;
			Data.stageStatus = status;
			gameplayManager referee = Referee;
			Assert.True(Until(() => !referee, 500));
			Assert.Equal(next, Application.loadedLevelName);
			Assert.Equal(nextWorld, Data.currentWorld);
			Assert.Equal(nextStage, Data.currentStage);
		}

		[Fact]
		public void HeroesRunHopAttackByClassAndDie()
		{
			foreach (var (cls, property) in new[] { (1, "Sword"), (3, "Lightning"), (10, "Arrow"), (8, "Explosive") })
			{
				Data.equippedPower1 = cls;
				Play(2, 1);
				managerHero h = Hero(1);
				managerAIEnemy e = Enemy;
				Assert.Equal(cls, h.charClass);
				float x = h.transform.position.x, top = 0;
				bool bomb = false, zone = false;
				Until(() =>
				{
					top = Math.Max(top, h.transform.position.y);
					bomb |= One<managerPlayerBomb>() != null;
					zone |= World.all.Select(g => g.GetComponent<managerAttackZone>())
						.Any(z => z != null && (int)typeof(managerAttackZone).GetField("attackProperty" + property).GetValue(z) > 0);
					return e.manager.enemyHP < 2 && zone;
				}, 600);
				Assert.True(h.transform.position.x > x + 10, "class " + cls + " runs");
				Assert.True(top > Scenes.GroundTop + 4, "class " + cls + " hops");
				Assert.True(zone, "class " + cls + " attacks with " + property);
				Assert.Equal(cls == 8, bomb);
				Assert.True(e.manager.enemyHP < 2, "class " + cls + " hurts the oblob");
			}

			// A hero at 0 health dies: a grave and its lost power fall to the ground, and the hero is removed.
			managerHero hero = Hero(1);
			hero.charHealthCurrent = 0;
			Game.Wait(2);
			Assert.False(hero);
			Assert.Equal(1, Clones("EffectDefeatedHero").Length);
			Assert.Equal(8, One<managerDefeatedHeroLostPower>().powerID);
			Assert.True(Until(() => One<managerDefeatedHeroLostPower>().landed, 120));
		}

		[Fact]
		public void AWyverniteShotAtAnEnemyFarBelowStartsAngledDown()
		{
			Data.equippedPower1 = 11;
			Play(2, 1);
			Scenes.solid("Ledge", new Vector3(0, Scenes.GroundTop + 17, 0), new Vector3(40, 2, 20), "Terrain");
			Referee.Hero1.transform.position = new Vector3(0, Scenes.GroundTop + 21, 0);
			managerAttackController shot = null;
			Assert.True(Until(() => (shot = World.all.Select(g => g.GetComponent<managerAttackZone>())
				.Where(z => z != null && z.attackPropertyEnergy > 0).Select(z => z.GetComponent<managerAttackController>()).FirstOrDefault()) != null, 600));
			float y = shot.transform.position.y;
			Game.Wait(1);
			// At least 20 down from its first frame (a level start would drop 140 * dt^2 only).
			Assert.True(shot.transform.position.y < y - 0.25f);
		}

		[Fact]
		public void AFlyingWizardFlapsOnlyOnceItFallsFast()
		{
			Data.equippedPower1 = 11;
			Data.enforceHeroFlying = true;
			Play(2, 1);
			UnityEngine.Object.Destroy(Enemy.gameObject);
			managerActor a = Referee.Hero1.GetComponent<managerActor>();
			Assert.True(a.flying && a.flyWithWingFlap);
			// Gravity only lowers its vertical speed; a flap, which must wait for a fall faster than -10, raises it.
			int early = 0;
			for (int i = 0; i < 600; i++)
			{
				float before = a.speedVertCurrent;
				World.Step();
				if (a.speedVertCurrent > before && before >= -10) early++;
			}
			Assert.Equal(0, early);
		}

		[Fact]
		public void ABombTouchedByTwoEnemiesAtOnceGoesOffOnce()
		{
			Play(2, 1);
			GameObject bomb = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Combat/PlayerBomb"));
			bomb.transform.position = new Vector3(30, 30, 0);
			Game.Wait(2);
			Scene(() => { for (int i = 0; i < 2; i++) Trigger(Scenes.obj("Enemy" + i, bomb.transform.position, "Enemy"), new Vector3(4, 4, 4)); });
			World.Step();
			Assert.Equal(1, Clones("EffectExplode").Length);
			Assert.Equal(1, Clones("EffectExplodeSmoke").Length);
		}

		[Fact]
		public void EnemiesTakeDamageByWeaknessBlockCounterDashDieAndHurtOnContact()
		{
			Play(2, 1);
			Hero(1).movementLock = Hero(2).movementLock = true;
			managerAIEnemy e = Enemy;
			managerAttackZone Hit(string property)
			{
				var a = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Combat/Attack"))).GetComponent<managerAttackZone>();
				typeof(managerAttackZone).GetField("attackProperty" + property).SetValue(a, 1);
				a.attackStrength = 1;
				a.attackDirection = 1;
				a.transform.position = e.transform.position;
				Game.Wait(1);
				UnityEngine.Object.Destroy(a.gameObject);
				Game.Wait(1);
				return a;
			}

			// A sword hits the oblob's sword weakness: 1 HP off, recoil and knock-back away from the blow.
			float x = e.transform.position.x;
			Hit("Sword");
			Assert.Equal(1, e.manager.enemyHP);
			Assert.Equal(3, e.manager.status);
			Assert.Equal(1, Clones("EffectPow").Length);
			Game.Wait(20);
			Assert.True(e.transform.position.x > x + 1);
			Assert.Equal(0, e.manager.status);

			// A shield is no weakness of it: a block, and the third block over tolerance 2 starts a counter-dash.
			for (int i = 0; i < 3; i++) Hit("Shield");
			Assert.Equal(1, e.manager.enemyHP);
			Assert.True(Clones("EffectKlang").Length >= 1 && Clones("EffectBlock").Length >= 1);
			Assert.True(Until(() => e.manager.charCounterMove > 1, 30));
			Assert.Equal(10, Math.Abs(e.manager_actor.speedHorzCurrent));
			// The 20-unit dash ends: the count and the speed go back to 0.
			Assert.True(Until(() => e.manager.charCounterMove == 0 && e.manager_actor.speedHorzCurrent == 0, 60));

			// Touching it hurts a hero once, knocks it back and leaves it invincible.
			managerHero h = Hero(1);
			h.movementLock = false;
			h.transform.position = e.transform.position;
			Game.Wait(3);
			Assert.Equal(3, h.charHealthCurrent);
			Assert.True(h.timerInvincible > 50);
			Assert.Equal(3, h.status);

			// The last HP: it is thrown, spins, then bursts into its effects and is removed.
			Hit("Sword");
			Assert.Equal(5, e.manager.status);
			Assert.True(Until(() => !e, 200));
			Assert.Equal(4, Clones("EffectScratchout").Length);
			Assert.Equal(1, Clones("EffectDefeatCandy").Length);
		}

		[Fact]
		public void ControlsChangeClassPickAHeroAndPauseResumeQuitRestart()
		{
			Data.equippedPower2 = 3;
			Data.equippedPower3 = 10;
			Play(2, 1);
			managerHero h1 = Hero(1), h2 = Hero(2);

			// Drag the second power slot onto hero 1: it becomes a wizard, hero 2 stays a knight.
			Game.Command("press 270 60");
			Assert.Equal(3, Data.selectedNewPowerup);
			Vector2 p = Game.Pixel(h1.transform.position);
			Game.Command("drag " + p.x + " " + p.y);
			p = Game.Pixel(h1.transform.position);
			Game.Command("release " + p.x + " " + p.y);
			Assert.Equal(3, h1.charClass);
			Assert.Equal(1, h2.charClass);

			// A double tap on the third slot gives its power to every hero.
			Game.Wait(25);
			Game.Tap(430, 60);
			Game.Tap(430, 60);
			Assert.Equal(10, h1.charClass);
			Assert.Equal(10, h2.charClass);

			// A tap on hero 2 holds it and the camera follows it.
			Game.Wait(20);
			h2.transform.position = h1.transform.position - new Vector3(20, 0, 0);
			p = Game.Pixel(h2.transform.position);
			Game.Tap(p.x, p.y);
			Assert.True(h2.timerHoldMovement > 40);
			Assert.Equal(h2.gameObject, Data.cameraManager.targetObject);
			Game.Wait(5);
			Assert.InRange(Camera.main.transform.position.x - h2.transform.position.x, 0, 12);

			// Holding Jump builds an earthquake that pushes the heroes the way the followed hero faces.
			for (int i = 0; i < 15 && Data.forceMoveDirection == 0; i++) Game.Command("key Jump");
			Assert.Equal(h2.manager_actor.faceDirection == 1 ? 6 : -6, Data.forceMoveDirection, 0);

			// Pause, resume; pause, quit: the stage fails back to stage select. The HUD draws the pause
			// screen, the hearts, the icons and the swipe wings from loaded art.
			Game.Tap(930, 610);
			Assert.True(Data.gamePause && Data.gameLock);
			Data.enableSwipeControlDirection = true;
			Game.Wait(10);
			Assert.DoesNotContain(null, new[] { Data.texture2D_pausebutton, Data.texture2D_pausescreen, Data.texture2d_restart, Data.texture2d_wingsOfDirection,
				Data.texture2d_healthHeartFull, Data.texture2d_healthHeartEmpty, Data.texture2D_equippedPowerup3, Data.texture2D_equippedPowerup5 }.Concat(Data.icon_usepowerup));
			Game.Tap(600, 400);
			Assert.False(Data.gamePause || Data.gameLock);
			Game.Tap(930, 610);
			Game.Tap(600, 200);
			Assert.Equal(-1, Data.stageStatus);
			Assert.True(Data.forceQuitStage);
			Assert.True(Game.WaitFor("scene_selectStage", 500));
		}

		[Fact]
		public void PauseRestartReloadsTheStage()
		{
			Play(2, 1);
			gameplayManager first = Referee;
			Game.Tap(930, 610);
			Game.Tap(100, 560);
			Assert.False(first);
			Assert.NotNull(Referee);
			Assert.Equal("scene_world1_1", Application.loadedLevelName);
			Assert.False(Data.gamePause);
		}

		[Fact]
		public void TheGoalCelebratesAndRecordsTheBestTime()
		{
			Data.currentBestTime = 999;
			Play(3, 4);
			Assert.True(Until(() => One<managerEndOfStage>().activated, 1500));
			Assert.InRange(Data.currentBestTime, 5, 40);
			Assert.True(Data.preventPowerChange);
			Assert.True(Until(() => Clones("EffectRescuetree").Length > 0, 60));
			Assert.True(Clones("prop_attackEater").Length > 0);
			Assert.True(Until(() => Data.stageStatus == 1, 300));
			Assert.Equal(Data.currentBestTime.ToString(), Data.saveData[23]);
			Assert.Equal(1, (int)Data.records_completedWorlds[3][4]);
			Assert.True(Until(() => Clones("GameMessageBestTime").Length == 1, 5));
			Assert.True(Game.WaitFor("scene_selectStage", 400));
			Assert.Equal(5, Data.currentStage);
		}

		[Fact]
		public void AGoalSlowerThanTheBestTimeKeepsIt()
		{
			Data.currentBestTime = 3;
			Play(2, 2);
			Assert.True(Until(() => Data.stageStatus == 1, 1800));
			Assert.Equal("999", Data.saveData[11]);
			Assert.Equal(3, Data.currentBestTime);
			Game.Wait(5);
			Assert.Equal(0, Clones("GameMessageBestTime").Length);
		}
	}
}
