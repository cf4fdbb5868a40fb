// Stage devices (job 17): each device on its object, added to a stage the host's builder made, does
// to the heroes what its code says.
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class DeviceTests : WorldTest
	{
		static GameObject Hero1 { get { return Referee.Hero1; } }
		static GameObject Hero2 { get { return Referee.Hero2; } }
		static managerHero M(GameObject hero) { return hero.GetComponent<managerHero>(); }
		static managerActor A(GameObject hero) { return hero.GetComponent<managerActor>(); }

		/// <summary>Stage 1-1 with the first power as Hero1's class, run until play unlocks.</summary>
		static void Stage(int power = 1)
		{
			Data.equippedPower1 = power;
			Load("scene_world1_1");
			Game.Wait(205);
			Assert.False(Data.gameLock);
		}

		/// <summary>A stage object as a scene holds it: made with its fields set, then woken.</summary>
		static GameObject Place(Action<GameObject> build, string name, Vector3 at, string tag = "Untagged")
		{
			GameObject g = null;
			Scene(() => build(g = Scenes.obj(name, at, tag)));
			return g;
		}

		static GameObject Child(GameObject parent, string name, Vector3 local, string tag = "Untagged")
		{
			GameObject c = Scenes.obj(name, parent.transform.position + local, tag);
			c.transform.parent = parent.transform;
			return c;
		}

		/// <summary>A treasure box holding gold that a hero of the class opens, with its model.</summary>
		static managerTreasureBox TreasureBox(int classToOpen, Vector3 at)
		{
			managerTreasureBox box = null;
			Place(g =>
			{
				Trigger(g, new Vector3(4, 6, 10));
				box = Scenes.textured(g.AddComponent<managerTreasureBox>());
				box.classToOpen = classToOpen;
				box.itemStored = 1;
				box.actorModel = Child(g, "Model", Vector3.zero);
				box.actorModel.AddComponent<MeshRenderer>();
			}, "TreasureBox", at, "Box");
			return box;
		}

		/// <summary>Steps frames and returns the highest y the object reached.</summary>
		static float Top(GameObject g, int frames)
		{
			float top = g.transform.position.y;
			for (int i = 0; i < frames; i++) { World.Step(); top = Math.Max(top, g.transform.position.y); }
			return top;
		}

		static Vector3 At(GameObject g, float dx, float dy = 0) { return g.transform.position + new Vector3(dx, dy, 0); }

		[Fact]
		public void JumpPadGivesALongJumpInsteadOfAHop()
		{
			Stage();
			managerHero h = M(Hero1);
			float y0 = Hero1.transform.position.y;
			float hop = Top(Hero1, 60) - y0;
			Place(g => { Trigger(g, new Vector3(30, 6, 10)); g.AddComponent<managerJumpPlatform>().enforceLongJump = true; }, "JumpPad", At(Hero1, 6), "JumpPlatform");
			float top = y0;
			bool fast = false;
			for (int i = 0; i < 90; i++)
			{
				World.Step();
				top = Math.Max(top, Hero1.transform.position.y);
				fast |= A(Hero1).jumpToggle && A(Hero1).speedHorzCurrent == h.charSpeedMax + 5 + 3;
			}
			Assert.True(top - y0 > 2 * hop, "jump " + (top - y0) + " hop " + hop);
			Assert.True(fast);
		}

		[Fact]
		public void PowerPlatformMovesForItsClassAndDropsTheWalkBlock()
		{
			Stage(3);
			managerPowerPlatform p = null;
			GameObject block = null;
			GameObject root = Place(g =>
			{
				p = g.AddComponent<managerPowerPlatform>();
				Trigger(Child(g, "Switch", Vector3.zero, "Powerplatform"), new Vector3(4, 10, 10));
				p.destinationPoint = Scenes.obj("Destination", At(g, 0, 10));
				p.walkBlock = block = Scenes.solid("WalkBlock", At(g, 25, 5), new Vector3(2, 10, 10));
			}, "PowerPlatform", At(Hero1, 5));
			Assert.True(Until(() => p.activated, 60));
			Assert.Equal(2, M(Hero1).status);
			Assert.Single(Clones("prop_attackEater"));
			Assert.True(Until(() => Clones("TransitionFlashWhite").Length > 0, 90));
			Assert.True(Until(() => p.finished, 400));
			Assert.True(Vector3.Distance(root.transform.position, p.destinationPoint.transform.position) < 2);
			World.Step();
			Assert.False(block);
		}

		[Fact]
		public void LadderCarriesTheHeroUp()
		{
			Stage();
			Place(g => { Trigger(g, new Vector3(4, 40, 10)); g.AddComponent<managerLadder>(); }, "Ladder", new Vector3(Hero1.transform.position.x + 3, Scenes.GroundTop + 20, 0));
			Assert.True(Top(Hero1, 90) > Scenes.GroundTop + 20);
		}

		[Fact]
		public void GeyserThrowsOnlyAFallingClass2HeroUp()
		{
			Stage(2);
			managerGeyser geyser = null;
			Place(g =>
			{
				Trigger(g, new Vector3(30, 30, 10));
				geyser = g.AddComponent<managerGeyser>();
				geyser.waterGraphic = Child(g, "Water", Vector3.zero).transform;
			}, "Geyser", new Vector3(Hero1.transform.position.x - 4, Scenes.GroundTop + 15, 0), "Geyser");
			float top1 = 0, top2 = 0;
			for (int i = 0; i < 90; i++)
			{
				World.Step();
				top1 = Math.Max(top1, Hero1.transform.position.y);
				top2 = Math.Max(top2, Hero2.transform.position.y);
				if (i == 30) Assert.Equal(-1f, geyser.waterGraphic.localScale.x);
			}
			Assert.True(top1 > Scenes.GroundTop + 30, "class 2 " + top1);
			Assert.True(top2 < Scenes.GroundTop + 8, "class 1 " + top2);
		}

		[Fact]
		public void WaterMakesTheHeroSwimAndSinkSlowly()
		{
			Stage();
			GameObject water = Place(g => { Trigger(g, new Vector3(40, 30, 10)); g.AddComponent<MeshRenderer>(); g.AddComponent<managerWater>(); },
				"Water", new Vector3(Hero1.transform.position.x, Scenes.GroundTop + 15, 0), "Water");
			Hero1.transform.position += new Vector3(0, 20, 0);
			Game.Wait(60);
			Assert.True(M(Hero1).swimming);
			Assert.True(A(Hero1).speedVertCurrent >= -2.5f);
			Assert.True(Hero1.transform.position.y > Scenes.GroundTop + 15, "sank to " + Hero1.transform.position.y);
			Assert.Equal(0.15f, water.renderer.material.mainTextureOffset.x, 2);
		}

		[Fact]
		public void ElevationChangerSetsTheFlyingHeightForTheFollowedHeroOnly()
		{
			Stage();
			float before = Data.gameFlyingTargetHeight;
			GameObject height = null;
			Place(g => { Trigger(g, new Vector3(1, 20, 10)); g.AddComponent<managerElevationChanger>().targetPosition = height = Scenes.obj("Height", new Vector3(0, 80, 0)); },
				"ChangerBehind", At(Hero2, 0));
			Game.Wait(3);
			Assert.Equal(before, Data.gameFlyingTargetHeight);
			Place(g => { Trigger(g, new Vector3(1, 20, 10)); g.AddComponent<managerElevationChanger>().targetPosition = height; }, "Changer", At(Hero1, 0));
			Game.Wait(3);
			Assert.Equal(80f, Data.gameFlyingTargetHeight);
		}

		[Fact]
		public void GuardianCartSwingsForwardUnderItsSensorsAndStopsAtTheTarget()
		{
			Stage();
			managerGuardianCart cart = null;
			GameObject root = Place(g =>
			{
				cart = g.AddComponent<managerGuardianCart>();
				cart.platform = Child(g, "Platform", Vector3.zero);
				foreach (bool right in new[] { false, true })
				{
					GameObject s = Child(g, right ? "SensorRight" : "SensorLeft", new Vector3(right ? 4 : -4, 0, 0));
					Trigger(s, new Vector3(4, 8, 10));
					managerGuardianCartSensor sensor = s.AddComponent<managerGuardianCartSensor>();
					BoxCollider boundary = Trigger(Child(g, "Boundary", new Vector3(right ? 20 : -20, 0, 0)), new Vector3(2, 30, 10));
					boundary.enabled = false;
					BoxCollider sign = Trigger(Child(g, "Movesign", new Vector3(right ? 10 : -10, 0, 0)), new Vector3(2, 10, 10));
					if (right) { cart.sensorRight = sensor; cart.boundaryRight = boundary; cart.movesignRight = sign; }
					else { cart.sensorLeft = sensor; cart.boundaryLeft = boundary; cart.movesignLeft = sign; }
				}
				cart.finishedMovesign = Trigger(Child(g, "FinishedSign", Vector3.zero), new Vector3(2, 10, 10));
				cart.finishedMovesign.enabled = false;
				cart.targetLocation = Scenes.obj("CartTarget", At(g, 25));
			}, "GuardianCart", At(Hero1, -4));
			float x0 = root.transform.position.x;
			Game.Wait(2);
			Assert.Equal(1, cart.sensorRight.weight);
			Assert.Equal(1, cart.sensorLeft.weight);
			// Each swing tilts the platform 1.6 and carries the cart 3.6 forward; the boundaries turn
			// solid only after the start delay.
			Assert.True(Until(() => cart.currentSide == 1, 30));
			Assert.Equal(x0 + 3.6f, root.transform.position.x, 0);
			Assert.Equal(-0.8f, cart.currentRotation, 1);
			Assert.False(cart.activated || cart.boundaryLeft.enabled);
			Assert.True(Until(() => cart.activated, 200));
			Assert.True(cart.boundaryLeft.enabled && !cart.boundaryLeft.isTrigger && cart.boundaryRight.enabled && !cart.boundaryRight.isTrigger);
			Assert.True(Until(() => cart.finished, 200));
			Assert.InRange(root.transform.position.x, x0 + 23f, x0 + 25.2f);
			Assert.False(cart.boundaryLeft.enabled || cart.boundaryRight.enabled || cart.movesignLeft.enabled || cart.movesignRight.enabled);
			Assert.True(cart.finishedMovesign.enabled);
			float x = root.transform.position.x;
			Game.Wait(60);
			Assert.Equal(x, root.transform.position.x);
		}

		[Fact]
		public void LockedDoorSwingsOpenForItsClass()
		{
			Stage(4);
			managerLockedDoor door = null;
			GameObject g0 = Place(g => { Trigger(g, new Vector3(4, 20, 10)); door = g.AddComponent<managerLockedDoor>(); }, "Door", At(Hero1, 6, 5), "Door");
			Assert.True(Until(() => door.activated, 60));
			Game.Wait(30);
			Assert.Equal(0f, door.rotatedAmount);
			Assert.True(Until(() => door.rotatedAmount >= 120, 120));
			Assert.InRange(g0.transform.eulerAngles.y, 238f, 241f);
		}

		[Fact]
		public void TreasureBoxReleasesItsGoldForTheHeroes()
		{
			Stage();
			managerTreasureBox box = TreasureBox(1, At(Hero1, 6));
			int gold = Data.currentGold;
			Assert.True(Until(() => Clones("pickup_gold").Length == 1, 60));
			GameObject item = Clones("pickup_gold")[0];
			Assert.True(box.opened);
			Assert.Same(box.tex2d_open, box.actorModel.renderer.material.mainTexture);
			// It rises from the box, grows to full size and falls to the hero who opened it.
			Assert.True(Until(() => Data.currentGold == gold + 1, 120));
			World.Step();
			Assert.False(item);
		}

		[Fact]
		public void JumpAirSaveGivesAClass6HeroAFullJumpOnLeaving()
		{
			Stage(6);
			Place(g => { Trigger(g, new Vector3(2, 2, 10)); g.AddComponent<managerJumpAirSave>(); }, "AirSave", At(Hero1, 0));
			float top1 = 0, top2 = 0;
			for (int i = 0; i < 120; i++)
			{
				World.Step();
				top1 = Math.Max(top1, Hero1.transform.position.y);
				top2 = Math.Max(top2, Hero2.transform.position.y);
			}
			Assert.True(top1 > Scenes.GroundTop + 30, "class 6 " + top1);
			Assert.True(top2 < Scenes.GroundTop + 8, "class 1 " + top2);
		}

		[Fact]
		public void WindmillShurikenFiresARockShurikenForItsClassOnce()
		{
			Stage(4);
			GameObject mill = Place(g => { Trigger(g, new Vector3(4, 10, 10)); g.AddComponent<managerWindmillShuriken>(); }, "Windmill", At(Hero1, 6));
			Vector3 at = mill.transform.position;
			Assert.True(Until(() => !mill, 60));
			managerAttackZone shot = Clones("Attack").Select(a => a.GetComponent<managerAttackZone>()).Single(z => z.attackPropertyRock == 1);
			managerAttackController c = shot.GetComponent<managerAttackController>();
			Assert.Equal(3, shot.attackStrength);
			Assert.Equal(new Vector3(80, 0, 0), c.movement);
			Assert.Equal(1.3f, shot.transform.localScale.x, 3);
			Assert.Equal("stage_ninjashuriken", c.actorModel.renderer.material.mainTexture.name);
			float x = shot.transform.position.x;
			Game.Wait(5);
			Assert.True(shot.transform.position.x > x + 3);
		}

		[Fact]
		public void ForceFaceDirectionKeepsEveryHeroFacingRight()
		{
			Stage();
			Hero1.transform.position = new Vector3(Scenes.EnemyX + 20, Scenes.GroundTop + 3, 0);
			Hero2.transform.position = new Vector3(Scenes.EnemyX + 28, Scenes.GroundTop + 3, 0);
			Assert.True(Until(() => A(Hero1).faceDirection == 0, 60));
			Place(g => g.AddComponent<managerForceFaceDirection>(), "ForceFace", Vector3.zero);
			for (int i = 0; i < 60; i++)
			{
				World.Step();
				Assert.Equal(1, A(Hero1).faceDirection);
				Assert.Equal(1, A(Hero2).faceDirection);
			}
		}

		[Fact]
		public void PerformAttackForcerMakesItsClassAttackHealthTimes()
		{
			Stage();
			managerPerformAttackForcer f = null;
			Place(g => { Trigger(g, new Vector3(4, 10, 10)); f = g.AddComponent<managerPerformAttackForcer>(); f.heroJobRequirements = 1; }, "Forcer", At(Hero1, 5));
			Assert.True(Until(() => f.health == 0, 60));
			Assert.Equal(2, M(Hero1).status);
			Assert.NotEmpty(Clones("Attack"));
		}

		[Fact]
		public void WindmillSetToFaceLeftTurnsTheHeroAndThrowsLeft()
		{
			Stage(4);
			GameObject mill = Place(g => { Trigger(g, new Vector3(4, 10, 10)); g.AddComponent<managerWindmillShuriken>().forceFaceDirection = 0; }, "Windmill", At(Hero1, 6));
			Assert.True(Until(() => !mill, 60));
			managerAttackZone shot = Clones("Attack").Select(a => a.GetComponent<managerAttackZone>()).Single(z => z.attackPropertyRock == 1);
			Assert.Equal(0, shot.attackDirection);
			Assert.Equal(new Vector3(-80, 0, 0), shot.GetComponent<managerAttackController>().movement);
			Assert.Equal(0, A(Hero1).faceDirection);
		}

		[Fact]
		public void DevicesIgnoreHeroesOfAnotherClass()
		{
			Stage(1);
			managerLockedDoor door = null;
			managerPowerPlatform platform = null;
			managerPerformAttackForcer forcer = null;
			Place(g => { Trigger(g, new Vector3(4, 20, 10)); door = g.AddComponent<managerLockedDoor>(); }, "Door", At(Hero1, 4), "Door");
			Place(g =>
			{
				platform = g.AddComponent<managerPowerPlatform>();
				Trigger(Child(g, "Switch", Vector3.zero, "Powerplatform"), new Vector3(4, 10, 10));
				platform.destinationPoint = Scenes.obj("Destination", At(g, 0, 10));
				platform.walkBlock = Scenes.obj("WalkBlock", At(g, 0, 20));
			}, "PowerPlatform", At(Hero1, 9));
			GameObject mill = Place(g => { Trigger(g, new Vector3(4, 10, 10)); g.AddComponent<managerWindmillShuriken>(); }, "Windmill", At(Hero1, 14));
			managerTreasureBox box = TreasureBox(4, At(Hero1, 19));
			Place(g => { Trigger(g, new Vector3(4, 10, 10)); forcer = g.AddComponent<managerPerformAttackForcer>(); forcer.heroJobRequirements = 4; }, "Forcer", At(Hero1, 24));
			float end = Hero1.transform.position.x + 26;
			Assert.True(Until(() => Hero2.transform.position.x > end, 300));
			Assert.False(door.activated || platform.activated || box.opened);
			Assert.True(mill);
			Assert.Equal(1, forcer.health);
			Assert.Empty(Clones("pickup_gold"));
			Assert.Empty(Clones("prop_attackEater"));
		}
	}
}
