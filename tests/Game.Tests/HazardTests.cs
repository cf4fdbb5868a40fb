// Job 16: the hazards, each on its object in a stage built by the host's builder (ground top at y 10,
// heroes walking right from x 0, an oblob at x 50), with the prefabs they spawn.
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test loads scene_world1_1, adds its objects inside Scene so their fields are set before
	/// they wake, then waits in Unlock until play starts, so that frame counts in the asserts run
	/// from the moment the heroes can move.
	/// </summary>
	public class HazardTests : WorldTest
	{
		/// <summary>
		/// Builds a bare cannon: only the shooter component and its facing, with no collider or
		/// owner; the tests rely on it firing on its own.
		/// </summary>
		static managerHazardShooter cannon(Vector3 at, int faceDirection)
		{
			managerHazardShooter s = Scenes.obj("Cannon", at).AddComponent<managerHazardShooter>();
			s.faceDirection = faceDirection;
			return s;
		}

		[Fact]
		public void TheCannonsFireballHurtsTheHeroAndKnocksItBack()
		{
			Load("scene_world1_1");
			// The cannon at x 40 faces 0, so its shots head left toward the heroes walking right
			// from x 0.
			Scene(() => cannon(new Vector3(40f, 15f, 0f), 0));
			Unlock();
			GameObject hero1 = StageObjects.Hero(1);
			managerHero hero = hero1.GetComponent<managerHero>();
			// The hero starts at 4 health here, so the first hit reads as 3; the status 3 checked
			// next is the hero's hit state.
			Assert.True(Until(() => hero.charHealthCurrent < 4, 300));
			Assert.Equal(3, hero.charHealthCurrent);
			Assert.Equal(3, hero.status);
			// The fireball was on its right (direction 0): the hero is thrown left, and the fireball is spent.
			Assert.Equal(0, hero.damageFaceDirection);
			float x = hero1.transform.position.x;
			// Eight frames of knockback are enough to move the hero more than one unit left of
			// where it was hit.
			Game.Wait(8);
			Assert.True(hero1.transform.position.x < x - 1f);
			Assert.DoesNotContain(StageObjects.Named("hazard_fireball"), f => f.transform.position.x < hero1.transform.position.x + 1f);
		}

		[Fact]
		public void TheShieldClassTurnsTheFireballBackUnhurt()
		{
			// Set before Load so that the stage's heroes are built with this power; setting it
			// after Load would leave the default hero in place.
			Data.equippedPower1 = 5;
			Load("scene_world1_1");
			Scene(() => cannon(new Vector3(40f, 15f, 0f), 0));
			Unlock();
			managerHero shield = StageObjects.Hero(1).GetComponent<managerHero>();
			GameObject turned = null;
			// The assignment inside the lambda keeps the deflected fireball in turned once Until
			// returns true.
			Assert.True(Until(() => (turned = StageObjects.Named("hazard_fireball").FirstOrDefault(f => f.GetComponent<managerHazard>().deflected)) != null, 300));
			managerHazard hazard = turned.GetComponent<managerHazard>();
			Assert.Equal("Attack", turned.tag);
			// The cannon's shot travels at -16 toward the heroes; a deflection turns it to +16,
			// and the retag to Attack lets it hit enemies.
			Assert.Equal(16f, hazard.movement.x);
			Assert.Equal(35f, hazard.currentGravity);
			// The shield hero still has its full 4 health, so the turned shot did not hurt it.
			Assert.Equal(4, shield.charHealthCurrent);
		}

		[Fact]
		public void TheSwordBreaksOnlyTheHazardWeakToIt()
		{
			Load("scene_world1_1");
			managerBreakableHazard crate = null, arrowOnly = null;
			Scene(() =>
			{
				// Just before the oblob, where the heroes' swings at it land.
				crate = StageObjects.Box("Crate", new Vector3(44f, 13f, 0f), new Vector3(4f, 4f, 4f)).AddComponent<managerBreakableHazard>();
				crate.weakToSword = true;
				arrowOnly = StageObjects.Box("Target", new Vector3(44f, 13f, 0f), new Vector3(4f, 4f, 4f)).AddComponent<managerBreakableHazard>();
				arrowOnly.weakToArrow = true;
			});
			Unlock();
			// The implicit bool of a Unity object is false once it is destroyed, so this waits for
			// the crate's removal.
			Assert.True(Until(() => !crate, 600));
			// The star appears at the crate's x and y, two units toward the camera on z.
			Assert.Contains(StageObjects.Named("EffectStar"), s => s.transform.position == new Vector3(44f, 13f, -2f));
			Assert.True(arrowOnly);
		}

		[Fact]
		public void TheGuillotineDropsItsBladeWhenAHeroPassesAndTheBladeStopsOnTheGround()
		{
			Load("scene_world1_1");
			managerGuillotineHolder holder = null;
			managerGuillotineBlade blade = null;
			managerHazard hazard = null;
			Scene(() =>
			{
				GameObject root = Scenes.obj("Guillotine", new Vector3(25f, 10f, 0f));
				holder = root.AddComponent<managerGuillotineHolder>();
				hazard = root.AddComponent<managerHazard>();
				// The trigger box sits on the ground: centred at 15.5 and 10 tall, it spans y 10.5
				// to 20.5 where the hero walks through it.
				StageObjects.Box("Trigger", new Vector3(25f, 15.5f, 0f), new Vector3(4f, 10f, 10f), "GuillotineTrigger").transform.parent = root.transform;
				// The blade is 4 tall, so when it rests on the ground top at y 10 its centre is at
				// y 12, which is the bound the later asserts use.
				GameObject b = StageObjects.Box("Blade", new Vector3(25f, 35f, 0f), new Vector3(6f, 4f, 6f), "Hazard");
				b.transform.parent = root.transform;
				blade = b.AddComponent<managerGuillotineBlade>();
				blade.hazard_manager = hazard;
				holder.guillotineBlade = blade;
			});
			Unlock();
			Game.Wait(30);
			// Thirty frames in, the hero has not reached x 25, so the blade has not moved from y
			// 35.
			Assert.Equal(35f, blade.transform.position.y);
			Assert.True(Until(() => holder.activated, 300));
			Assert.True(blade.activated);
			Game.Wait(60);
			Assert.True(holder.finished);
			Assert.InRange(blade.transform.position.y, 12f, 34f);
			Assert.True(Until(() => blade.stopped, 100));
			// On landing the blade turns off the root's hazard it was given through
			// hazard_manager.
			Assert.False(hazard.activated);
			float y = blade.transform.position.y;
			Assert.InRange(y, 11.5f, 12f);
			Game.Wait(10);
			// Ten more frames leave it at the same height, so a stopped blade stays where it
			// landed.
			Assert.Equal(y, blade.transform.position.y);
		}

		[Fact]
		public void TheArchersArrowSetsOffTheTrapWhichDropsARockOnce()
		{
			Data.equippedPower1 = 10;
			Load("scene_world1_1");
			GameObject zone = null, drop = null;
			managerArcherTrap trap = null;
			Scene(() =>
			{
				// The archer's arrows arc high toward the oblob: the trap hangs where they pass.
				zone = StageObjects.Box("ArcherTrigger", new Vector3(4f, 15f, 0f), new Vector3(4f, 10f, 10f), "TriggerArcherShoot");
				GameObject t = StageObjects.Box("ArcherTrap", new Vector3(30f, 46f, 0f), new Vector3(4f, 12f, 10f));
				drop = Scenes.obj("DropPoint", new Vector3(45f, 40f, 0f));
				drop.transform.parent = t.transform;
				trap = t.AddComponent<managerArcherTrap>();
				trap.creationLocationObject = drop;
				trap.triggerObject = zone;
			});
			Unlock();
			Assert.True(Until(() => trap.activated, 300));
			// Entering the zone clears its tag, so it fires only once.
			Assert.Equal("Untagged", zone.tag);
			// Single fails if the trap made no rock or more than one.
			GameObject rock = StageObjects.Named("Attack").Single(a => a.GetComponent<managerAttackZone>().attackPropertyRock == 1);
			managerAttackZone hit = rock.GetComponent<managerAttackZone>();
			managerAttackController fall = rock.GetComponent<managerAttackController>();
			Assert.Equal(new Vector3(45f, 40f, 0f), rock.transform.position);
			Assert.Equal(2, hit.attackStrength);
			Assert.Equal(0, hit.attackPropertyArrow);
			Assert.Equal(-40f, fall.gravityMax);
			// The rock draws with the fifth player attack texture and falls with a gravity limit
			// of -40.
			Assert.Same(Data.list_playerAttackTextures[4], fall.textureImage);
			Game.Wait(20);
			Assert.True(rock.transform.position.y < 38f);
			// It drops straight down: x stays at the drop point's 45.
			Assert.Equal(45f, rock.transform.position.x);
			// Later arrows pass through the spent trap.
			Game.Wait(120);
			// Once the trap is spent, no second rock appears.
			Assert.DoesNotContain(StageObjects.Named("Attack"), a => a != rock && a.GetComponent<managerAttackZone>().attackPropertyRock == 1);
		}

		/// <summary>A boulder as a scene holds one: named hazard_rollingBoulder, its controller, actor, hazard and
		/// managerRollingBoulder, a Model child and a Hitbox child tagged Hazard.</summary>
		static managerRollingBoulder boulder(Vector3 at)
		{
			GameObject root = Scenes.obj("hazard_rollingBoulder", at);
			// Radius 3 and height 6 match the 6-unit hitbox added below.
			CharacterController cc = root.AddComponent<CharacterController>();
			cc.radius = 3f;
			cc.height = 6f;
			managerActor actor = root.AddComponent<managerActor>();
			GameObject model = Scenes.obj("Model", at);
			model.transform.parent = root.transform;
			model.AddComponent<MeshRenderer>();
			actor.actorModel = model;
			root.AddComponent<managerHazard>();
			managerRollingBoulder b = root.AddComponent<managerRollingBoulder>();
			b.actorModel = model;
			b.speedHorz = 20f;
			StageObjects.Box("Hitbox", at, new Vector3(6f, 6f, 6f), "Hazard").transform.parent = root.transform;
			return b;
		}

		[Fact]
		public void TheHeroSetsTheBoulderRollingItStartsTheNextAndBothStopAtTheStopper()
		{
			Load("scene_world1_1");
			managerRollingBoulder first = null, second = null;
			Scene(() =>
			{
				GameObject trigger = Scenes.obj("BoulderTrigger", new Vector3(15f, 10f, 0f));
				StageObjects.Box("Zone", new Vector3(15f, 15.5f, 0f), new Vector3(4f, 10f, 10f), "TriggerBoulder").transform.parent = trigger.transform;
				first = boulder(new Vector3(40f, 13f, 0f));
				second = boulder(new Vector3(60f, 13f, 0f));
				trigger.AddComponent<triggerRollingBoulder>().boulder = first;
				StageObjects.Box("Stopper", new Vector3(85f, 15f, 0f), new Vector3(4f, 10f, 10f), "BoulderStopper");
			});
			Unlock();
			Game.Wait(30);
			// Before the hero reaches the trigger at x 15, the first boulder has not moved.
			Assert.Equal(new Vector3(40f, 13f, 0f), first.transform.position);
			Assert.True(Until(() => first.activated, 300));
			// Only the first boulder is linked to the trigger; the second starts later, once the
			// first has rolled past x 50 toward it.
			Assert.False(second.activated);
			Assert.True(Until(() => second.activated, 300));
			Assert.True(first.transform.position.x > 50f);
			Assert.True(Until(() => first.stopped && second.stopped, 400));
			Game.Wait(60);
			foreach (managerRollingBoulder b in new[] { first, second })
			{
				Assert.False(b.GetComponent<managerHazard>().activated);
				Assert.Equal(0f, b.GetComponent<managerActor>().speedHorzCurrent);
				// The stopper spans x 83 to 87, and both boulders end near it, the second one
				// first, with the first one stopped behind it.
				Assert.InRange(b.transform.position.x, 78f, 88f);
			}
		}

		[Fact]
		public void TheWizardsLightningWaveInWaterFlickersAndFades()
		{
			Data.equippedPower1 = 3;
			Load("scene_world1_1");
			// The water box spans x 5 to 45 and y 10 to 30, so the path of the hero's wave lies
			// inside it.
			Scene(() => StageObjects.Box("Water", new Vector3(25f, 20f, 0f), new Vector3(40f, 20f, 20f), "Water"));
			Unlock();
			GameObject wave = null;
			Assert.True(Until(() => (wave = StageObjects.Named("hazard_lightningwave").FirstOrDefault()) != null, 400));
			Renderer graphic = wave.GetComponent<managerLightningWave>().graphic;
			var seen = new System.Collections.Generic.HashSet<bool>();
			// Both true and false are recorded only while the wave exists, so a count of 2 means
			// its graphic flickered.
			for (int i = 0; i < 70 && wave; i++) { World.Step(); if (wave) seen.Add(graphic.enabled); }
			Assert.Equal(2, seen.Count);
			Assert.True(Until(() => !wave, 20));
			// The wave ends within 20 more frames and does the hero no harm.
			Assert.Equal(4, StageObjects.Hero(1).GetComponent<managerHero>().charHealthCurrent);
		}

		[Fact]
		public void AFallingHazardThatLandsIsHarmlessUnlessItKeepsItsSting()
		{
			Load("scene_world1_1");
			managerHazard landed = null, sting = null;
			Scene(() =>
			{
				landed = StageObjects.Box("Rock", new Vector3(15f, 30f, 0f), new Vector3(3f, 3f, 6f), "Hazard").AddComponent<managerHazard>();
				landed.gravityMax = -20f;
				sting = StageObjects.Box("Spike", new Vector3(35f, 30f, 0f), new Vector3(3f, 3f, 6f), "Hazard").AddComponent<managerHazard>();
				sting.gravityMax = -20f;
				sting.deactivateHazardOnTouchTerrain = false;
			});
			Unlock();
			// Both fall and stop where they touch the ground.
			Assert.True(Until(() => landed.gravityMax == 0f && sting.gravityMax == 0f, 120));
			Game.Wait(5);
			Assert.InRange(landed.transform.position.y, 11f, 11.5f);
			Assert.Equal(landed.transform.position.y, sting.transform.position.y);
			Assert.False(landed.activated);
			Assert.True(sting.activated);
			GameObject hero1 = StageObjects.Hero(1);
			managerHero hero = hero1.GetComponent<managerHero>();
			// The hero walks past the landed rock at x 15 without losing health.
			Assert.True(Until(() => hero1.transform.position.x > 20f, 300));
			Assert.Equal(4, hero.charHealthCurrent);
			Assert.True(Until(() => hero.charHealthCurrent == 3, 200));
			// The spike at x 35 keeps its sting, so the hit lands as the hero reaches it.
			Assert.InRange(hero1.transform.position.x, 28f, 38f);
		}
	}
}
