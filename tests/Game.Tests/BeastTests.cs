// Job 14: the friendly beast (managerFriendlyBeast, aicontrol_wavyflightBefriendable) on its object in a
// stage built by the host's builder: heroes of class 1 walking right from x 0, an oblob at x 50.
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BeastTests : WorldTest
	{
		/// <summary>A beast as a scene holds one: a root tagged Befriendable with its controller, actor and
		/// managerFriendlyBeast, a Model child (renderer) and a Hitbox child, the trigger box that heroes touch.</summary>
		static managerFriendlyBeast beast(Vector3 at, int heroJob)
		{
			GameObject root = Scenes.obj("FriendlyBeast", at, "Befriendable");
			CharacterController cc = root.AddComponent<CharacterController>();
			cc.radius = 2f;
			cc.height = 4f;
			managerActor actor = root.AddComponent<managerActor>();
			GameObject model = Scenes.obj("Model", at);
			model.transform.parent = root.transform;
			model.AddComponent<MeshRenderer>();
			actor.actorModel = model;
			managerFriendlyBeast b = root.AddComponent<managerFriendlyBeast>();
			b.list_tex2d = new Texture2D[3];
			Scenes.textured(b);
			b.activatingHeroJob = heroJob;
			GameObject hitbox = StageObjects.Box("Hitbox", at, new Vector3(6f, 6f, 6f));
			hitbox.transform.parent = root.transform;
			return b;
		}

		[Fact]
		public void TheRightHeroBefriendsTheBeastWhichFollowsAndAttacksTheEnemyInRange()
		{
			Load("scene_world1_1");
			managerFriendlyBeast horse = null, picky = null;
			Scene(() =>
			{
				horse = beast(new Vector3(20f, 13f, 0f), 1);
				horse.attackUnderwater = false;
				horse.attackPropertyFire = 1;
				picky = beast(new Vector3(26f, 13f, 0f), 5);
			});
			Unlock();
			GameObject hero1 = StageObjects.Hero(1);
			Assert.True(Until(() => horse.activated, 300));
			Assert.Same(hero1, horse.HeroToFollow);

			// The oblob at x 50 is within 50: the horse turns to it and shoots a flame ahead of itself at 80.
			GameObject flame = null;
			Assert.True(Until(() => (flame = StageObjects.Named("Attack").FirstOrDefault(a =>
				a.GetComponent<managerAttackController>().textureImage == Data.list_playerAttackTextures[1])) != null, 200));
			managerAttackZone zone = flame.GetComponent<managerAttackZone>();
			Assert.Equal(1, zone.attackPropertyFire);
			Assert.Equal(1, zone.attackDirection);
			Assert.Equal(80f, flame.GetComponent<managerAttackController>().movement.x);

			// It keeps up with the hero; the beast for class 5 was passed by both class 1 heroes and stays put.
			Game.Wait(200);
			Assert.True(hero1.transform.position.x > 35f);
			Assert.InRange(horse.transform.position.x, hero1.transform.position.x - 15f, hero1.transform.position.x + 15f);
			Assert.False(picky.activated);
			Assert.Equal(26f, picky.transform.position.x);
		}

		[Fact]
		public void AKnightRidesItsBeastUntilItTakesAnotherPower()
		{
			Data.equippedPower1 = 7;
			Load("scene_world1_1");
			managerFriendlyBeast steed = null;
			Scene(() =>
			{
				steed = beast(new Vector3(20f, 13f, 0f), 7);
				steed.rideable = true;
			});
			Unlock();
			GameObject hero1 = StageObjects.Hero(1);
			managerHero rider = hero1.GetComponent<managerHero>();
			Assert.Equal(7, rider.charClass);
			Assert.True(Until(() => steed.currentlyRiding, 300));
			Game.Wait(30);
			Assert.True(rider.currentlyRiding);
			Assert.Equal(hero1.transform.position + new Vector3(0f, 0f, 1f), steed.transform.position);

			// A new power dropped on the rider ends the ride: the beast goes back to its own plane with a push up.
			Data.selectedNewPowerup = 1;
			hero1.GetComponent<managerAIHero>().attemptChangeClass();
			Data.selectedNewPowerup = 0;
			World.Step();
			Assert.False(steed.currentlyRiding);
			Assert.False(rider.currentlyRiding);
			Assert.Equal(0f, steed.transform.position.z);
			Assert.Equal(15f, steed.manager_actor.speedVertCurrent);
		}

		[Fact]
		public void AFlyingBeastBobsUntilItsHeroComesThenCarriesItAloft()
		{
			Data.equippedPower1 = 7;
			Load("scene_world1_1");
			managerFriendlyBeast bird = null;
			Scene(() =>
			{
				bird = beast(new Vector3(30f, 17f, 0f), 7);
				bird.flyingCarry = true;
				bird.GetComponent<managerActor>().flying = true;
				bird.gameObject.AddComponent<aicontrol_wavyflightBefriendable>();
			});
			Unlock();
			float low = 17f, high = 17f;
			for (int i = 0; i < 90; i++)
			{
				World.Step();
				low = System.Math.Min(low, bird.transform.position.y);
				high = System.Math.Max(high, bird.transform.position.y);
			}
			Assert.False(bird.activated);
			Assert.Equal(1, bird.status);
			Assert.InRange(low, 13.5f, 14f);
			Assert.InRange(high, 20f, 20.5f);

			GameObject hero1 = StageObjects.Hero(1);
			managerActor flier = hero1.GetComponent<managerActor>();
			Assert.True(Until(() => bird.currentlyFlyingCarry, 300));
			Game.Wait(30);
			Assert.True(flier.flying && flier.flyWithWingFlap);
			Assert.Equal(hero1.transform.position + new Vector3(0f, 8f, 1f), bird.transform.position);

			// After another power the carry lasts out its 100 ticks, then lets the hero down.
			Data.selectedNewPowerup = 1;
			hero1.GetComponent<managerAIHero>().attemptChangeClass();
			Data.selectedNewPowerup = 0;
			Game.Wait(190);
			Assert.True(flier.flying);
			Game.Wait(20);
			Assert.False(flier.flying);
			Assert.False(bird.currentlyFlyingCarry);
		}

		[Fact]
		public void ASwimmingBeastCatchesUpByTheHerosXNotItsY()
		{
			Load("scene_world1_1");
			managerFriendlyBeast swimmer = null;
			Scene(() =>
			{
				// 13 to the right of the heroes' start (0, 13) and 10 above it, in water.
				swimmer = beast(new Vector3(13f, 23f, 0f), 1);
				swimmer.swimCapable = true;
				StageObjects.Box("Water", new Vector3(13f, 23f, 0f), new Vector3(8f, 8f, 8f), "Water");
			});
			// Still under the opening lock, the heroes stand at their start; the first joins the beast as its touch does.
			World.Step();
			GameObject hero1 = StageObjects.Hero(1);
			swimmer.attemptJoinHero(hero1);
			Game.Wait(2);
			Assert.Equal(new Vector3(0f, 13f, 0f), hero1.transform.position);
			// More than 8 away in x and over 2 above the hero: it dives at -10. (Its x against the hero's y, as
			// managerFriendlyBeast.cs:638 read before its mend, is 13 - 13 = 0: it did not.)
			Assert.Equal(-10f, swimmer.manager_actor.speedVertCurrent);
		}

		[Fact]
		public void WhenItsHeroFallsTheBeastJoinsTheNextHero()
		{
			Load("scene_world1_1");
			managerFriendlyBeast horse = null;
			Scene(() => horse = beast(new Vector3(10f, 13f, 0f), 1));
			Unlock();
			Assert.True(Until(() => horse.activated, 300));
			Assert.Same(StageObjects.Hero(1), horse.HeroToFollow);
			// The last of its health gone, the first hero dies and is removed.
			StageObjects.Hero(1).GetComponent<managerHero>().charHealthCurrent = 0;
			Game.Wait(3);
			Assert.True(horse.activated);
			Assert.Same(StageObjects.Hero(2), horse.HeroToFollow);
		}
	}
}
