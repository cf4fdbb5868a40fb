// Job 13: the enemy move patterns, the shooters and the activator, each on its object in a stage built by
// the host's builder (ground top at y 10, heroes walking right from x 0, an oblob at x 50).
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>What the stage-object tests share: objects added to the host-built stage as a scene holds them.</summary>
	static class StageObjects
	{
		/// <summary>A box collider object, a trigger unless said otherwise.</summary>
		public static GameObject Box(string name, Vector3 at, Vector3 size, string tag = "Untagged", bool trigger = true)
		{
			GameObject g = Scenes.obj(name, at, tag);
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size;
			b.isTrigger = trigger;
			return g;
		}

		/// <summary>A ledge high above the heroes' path: they leave the enemies on it alone (more than 34 above them).</summary>
		public static void Ledge() { Scenes.solid("Ledge", new Vector3(80f, 45f, 0f), new Vector3(60f, 10f, 20f), "Terrain"); }

		/// <summary>Live objects whose name starts with the prefix.</summary>
		public static List<GameObject> Named(string prefix) { return World.all.Where(g => g.name.StartsWith(prefix)).ToList(); }

		/// <summary>An attack zone from the Attack prefab on the target, as a hero's swing lands: sword, the given strength.</summary>
		public static managerAttackZone Hit(GameObject target, int strength)
		{
			GameObject attack = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Combat/Attack"));
			attack.transform.position = target.transform.position;
			managerAttackZone zone = attack.GetComponent<managerAttackZone>();
			zone.attackPropertySword = 1;
			zone.attackStrength = strength;
			return zone;
		}

		/// <summary>The stage's first or second hero.</summary>
		public static GameObject Hero(int slot)
		{
			return slot == 1 ? WorldTest.Referee.Hero1 : WorldTest.Referee.Hero2;
		}
	}

	public class EnemyMoveTests : WorldTest
	{
		[Fact]
		public void ActivatorWakesTheMoverWhenAHeroArrivesAndTheShooterFiresItsHazard()
		{
			Load("scene_world1_1");
			GameObject mover = null, shooter = null;
			aicontrol_moveDirection move = null;
			Scene(() =>
			{
				mover = Scenes.enemy(new Vector3(70f, 13f, 0f));
				move = mover.AddComponent<aicontrol_moveDirection>();
				move.movementAmount = 3;
				StageObjects.Box("Activator", new Vector3(15f, 20f, 0f), new Vector3(4f, 40f, 20f)).AddComponent<managerEnemyActivator>().aiControllerMoveDirection = move;
				shooter = Scenes.enemy(new Vector3(85f, 13f, 0f));
				shooter.AddComponent<aicontrol_shootHazardProjectile>().movementSpeed = new Vector3(20f, 0f, 0f);
			});
			Unlock();
			Assert.False(move.enabled);

			// The shooter faces right (1): its fireball leaves from it at +20.
			Assert.True(Until(() => StageObjects.Named("hazard_fireball").Count > 0, 40));
			GameObject fireball = StageObjects.Named("hazard_fireball")[0];
			Assert.Equal("Hazard", fireball.tag);
			Assert.Equal(new Vector3(20f, 0f, 0f), fireball.GetComponent<managerHazard>().movement);
			Assert.InRange(fireball.transform.position.x, 85f, 87f);

			// Until a hero reaches the activator the mover only hops in place.
			Assert.True(Until(() => move.enabled, 300));
			Assert.InRange(StageObjects.Hero(1).transform.position.x, 9f, 13f);
			Assert.Equal(70f, mover.transform.position.x);
			managerActor actor = mover.GetComponent<managerActor>();
			// directionToFace 0 ("right" in the script's note): the actor mirrors facing 0, so it walks toward -x.
			Game.Wait(30);
			Assert.Equal(0, actor.faceDirection);
			Assert.Equal(5f, actor.speedHorzCurrent);
			Assert.True(mover.transform.position.x < 69.5f);
			// After 3 units of its own speed it pauses 30 ticks, then goes on.
			Assert.True(Until(() => actor.speedHorzCurrent == 0f, 30));
			Game.Wait(55);
			Assert.Equal(0f, actor.speedHorzCurrent);
			Assert.True(Until(() => actor.speedHorzCurrent == 5f, 10));
		}

		[Fact]
		public void PatrolTurnsPastItsBoundsAndTheFlierBobsAroundItsStart()
		{
			Load("scene_world1_1");
			GameObject patrol = null, flier = null;
			Scene(() =>
			{
				StageObjects.Ledge();
				patrol = Scenes.enemy(new Vector3(70f, 53f, 0f));
				patrol.AddComponent<aicontrol_moveLeftRight>().movementAmount = 3;
				flier = Scenes.enemy(new Vector3(60f, 65f, 0f));
				flier.GetComponent<managerActor>().flying = true;
				flier.AddComponent<aicontrol_wavyflight>();
			});
			Unlock();
			float minX = 70f, maxX = 70f, minY = 65f, maxY = 65f;
			int turns = 0, facing = patrol.GetComponent<managerActor>().faceDirection;
			for (int i = 0; i < 400; i++)
			{
				World.Step();
				minX = Math.Min(minX, patrol.transform.position.x);
				maxX = Math.Max(maxX, patrol.transform.position.x);
				minY = Math.Min(minY, flier.transform.position.y);
				maxY = Math.Max(maxY, flier.transform.position.y);
				int f = patrol.GetComponent<managerActor>().faceDirection;
				if (f != facing) { turns++; facing = f; }
			}
			// Each turn comes once the enemy is past startingX -/+ movementAmount; the eased speed carries it a little further.
			Assert.True(turns >= 2);
			Assert.InRange(minX, 66f, 67f);
			Assert.InRange(maxX, 73f, 74f);
			Assert.InRange(minY, 61f, 62f);
			Assert.InRange(maxY, 68f, 68.5f);
			Assert.Equal(60f, flier.transform.position.x);
		}

		[Fact]
		public void SnapToStartingXWalksBackPastItsStartAndStops()
		{
			Load("scene_world1_1");
			GameObject left = null, right = null;
			Scene(() =>
			{
				StageObjects.Ledge();
				left = Scenes.enemy(new Vector3(70f, 53f, 0f));
				left.AddComponent<aicontrol_snapToStartingX>().forceFaceDirection = 0;
				right = Scenes.enemy(new Vector3(90f, 53f, 0f));
				right.AddComponent<aicontrol_snapToStartingX>().forceFaceDirection = 1;
			});
			Unlock();
			// Knocked away from their starts, each walks back until it has passed it.
			left.transform.position += new Vector3(8f, 0f, 0f);
			right.transform.position -= new Vector3(8f, 0f, 0f);
			Game.Wait(240);
			Assert.Equal(0f, left.GetComponent<managerActor>().speedHorzCurrent);
			Assert.InRange(left.transform.position.x, 66f, 70f);
			Assert.Equal(0f, right.GetComponent<managerActor>().speedHorzCurrent);
			Assert.InRange(right.transform.position.x, 90f, 94f);
		}

		[Fact]
		public void ShooterMirrorsItsShotForFacingLeftAndHoldsFireWhileRecoiling()
		{
			Load("scene_world1_1");
			GameObject held = null, ignoring = null;
			Scene(() =>
			{
				StageObjects.Ledge();
				held = Scenes.enemy(new Vector3(60f, 53f, 0f));
				held.GetComponent<managerActor>().faceDirection = 0;
				aicontrol_shootHazardProjectile shot = held.AddComponent<aicontrol_shootHazardProjectile>();
				shot.startingOffset = new Vector3(2f, 1f, 0f);
				shot.movementSpeed = new Vector3(20f, -5f, 0f);
				ignoring = Scenes.enemy(new Vector3(95f, 53f, 0f));
				ignoring.AddComponent<aicontrol_shootHazardProjectile>().ignoreDamage = true;
			});
			Unlock();
			var seen = new HashSet<GameObject>();
			Func<GameObject, bool> fired = shooter =>
			{
				bool found = false;
				foreach (GameObject f in StageObjects.Named("hazard_fireball"))
					if (Math.Abs(f.transform.position.x - shooter.transform.position.x) < 5f && seen.Add(f)) found = true;
				return found;
			};

			// Facing left (0) mirrors the x of the offset and of the speed; the speed's y fills the prefab's unset gravityMax.
			Assert.True(Until(() => fired(held), 40));
			Assert.True(fired(ignoring));
			GameObject fireball = seen.Last(f => f.transform.position.x < 70f);
			Assert.Equal(held.transform.position + new Vector3(-2f, 1f, 0f), fireball.transform.position);
			managerHazard hazard = fireball.GetComponent<managerHazard>();
			Assert.Equal(new Vector3(-20f, 0f, 0f), hazard.movement);
			Assert.Equal(-5f, hazard.gravityMax);
			Assert.Equal(0, hazard.faceDirection);

			// A hit's recoil (status 3) keeps the timer full: the next shot comes 10 ticks after the recoil, not 10 after the last shot.
			StageObjects.Hit(held, 1);
			StageObjects.Hit(ignoring, 1);
			World.Step();
			Assert.Equal(3, held.GetComponent<managerEnemy>().status);
			Assert.Equal(3, ignoring.GetComponent<managerEnemy>().status);
			Assert.True(Until(() => fired(ignoring), 22));
			Assert.False(Until(() => fired(held), 8));
			Assert.True(Until(() => fired(held), 20));
		}

		[Fact]
		public void CannonStopsWhenItsOwnerDiesAndTheEaterSwallowsItsFireballs()
		{
			Load("scene_world1_1");
			GameObject owner = null;
			managerHazardShooter cannon = null;
			Scene(() =>
			{
				StageObjects.Ledge();
				owner = Scenes.enemy(new Vector3(60f, 53f, 0f));
				GameObject g = Scenes.obj("Cannon", new Vector3(70f, 55f, 0f));
				cannon = g.AddComponent<managerHazardShooter>();
				cannon.faceDirection = 1;
				g.AddComponent<aicontrol_deactivateShooterOnDeath>().ownerActor = owner;
				StageObjects.Box("Eater", new Vector3(90f, 55f, 0f), new Vector3(4f, 10f, 10f)).AddComponent<aicontrol_hazardEater>();
			});
			Unlock();
			var seen = new HashSet<GameObject>();
			float furthest = 0f;
			for (int i = 0; i < 150; i++)
			{
				World.Step();
				foreach (GameObject f in StageObjects.Named("hazard_fireball")) { seen.Add(f); furthest = Math.Max(furthest, f.transform.position.x); }
			}
			// Fired 7 units ahead at +16; each is gone as it enters the eater's box (x 88..92).
			Assert.True(seen.Count >= 4);
			Assert.InRange(furthest, 86.5f, 88f);

			StageObjects.Hit(owner, 5);
			Assert.True(Until(() => !owner, 200));
			World.Step();
			Assert.False(cannon.enabled);
			Game.Wait(60);
			Assert.DoesNotContain(StageObjects.Named("hazard_fireball"), f => !seen.Contains(f));
		}

		[Fact]
		public void EarthquakeFromTheJumpKeyMakesTheEnemiesVulnerable()
		{
			Load("scene_world1_1");
			GameObject armored = null, flier = null;
			Scene(() =>
			{
				StageObjects.Ledge();
				armored = Scenes.enemy(new Vector3(70f, 53f, 0f));
				managerEnemy e = armored.GetComponent<managerEnemy>();
				e.defensePropertySword = 0;
				e.defensePropertyFire = 0;
				armored.AddComponent<aicontrol_makeVulnerableFromEarthquake>().defensePropertyFire = 3;
				flier = Scenes.enemy(new Vector3(85f, 65f, 0f));
				flier.GetComponent<managerActor>().flying = true;
				flier.AddComponent<aicontrol_makeVulnerableFromEarthquake>();
			});
			Unlock();
			managerEnemy grounded = armored.GetComponent<managerEnemy>(), flying = flier.GetComponent<managerEnemy>();
			// Each frame of Jump adds 4 to the quake power, which loses 0.5 a frame: 7 frames leave it under 28.
			for (int i = 0; i < 7; i++) Game.Command("key Jump");
			Assert.False(armored.GetComponent<aicontrol_makeVulnerableFromEarthquake>().triggered);
			Assert.Equal(0, grounded.defensePropertySword);
			for (int i = 0; i < 2; i++) Game.Command("key Jump");
			Assert.InRange(Data.earthquakePower, 28f, 38f);
			Assert.True(armored.GetComponent<aicontrol_makeVulnerableFromEarthquake>().triggered);
			Assert.Equal(1, grounded.defensePropertySword);
			Assert.Equal(3, grounded.defensePropertyFire);
			Assert.True(grounded.harmlessToTouch);
			Assert.True(armored.GetComponent<managerActor>().actorModel.transform.localScale.y < 0f);
			Assert.Equal(0, grounded.charSpeedMax);
			Assert.Equal(5, grounded.charHopMax);
			// A flier keeps its look and stays harmful; its limits change all the same.
			Assert.True(flier.GetComponent<aicontrol_makeVulnerableFromEarthquake>().triggered);
			Assert.False(flying.harmlessToTouch);
			Assert.True(flier.GetComponent<managerActor>().actorModel.transform.localScale.y > 0f);
			Assert.Equal(0, flying.charSpeedMax);
			Assert.Equal(5, flying.charJumpMax);
		}
	}
}
