// Pickups (job 18): the gold and cake prefabs, the fragment with its star and save, the eat effect
// generator and the fragment's message, on a stage the host's builder made.
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PickupTests : WorldTest
	{

		/// <summary>Stage 1-1 of the given world, its music playing as the stage select left it, run until play unlocks.</summary>
		static void Stage(int world = 2)
		{
			Data.currentWorld = world;
			Data.playNewBG(0, 1, "GrassyWorld");
			Load("scene_world" + (world - 1) + "_1");
			Game.Wait(205);
			Assert.False(Data.gameLock);
		}

		/// <summary>The prefab, put just ahead of Hero1.</summary>
		static GameObject Drop(string prefab)
		{
			GameObject g = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/" + prefab));
			g.transform.position = Referee.Hero1.transform.position + new Vector3(3, 0, 0);
			return g;
		}

		[Theory]
		[InlineData("pickup_gold", 1, 1)]
		[InlineData("pickup_smallcake", 2, 0)]
		[InlineData("pickup_bigcake", 4, 0)]
		public void PickupGivesGoldOrHealsEveryHero(string prefab, int healthAfter, int goldAfter)
		{
			Stage();
			Hero(1).charHealthCurrent = 1;
			Hero(2).charHealthCurrent = 1;
			GameObject item = Drop(prefab);
			Assert.Equal("Pickup", item.tag);
			Assert.True(Until(() => !item, 30));
			Assert.Equal(goldAfter, Data.currentGold);
			Assert.Equal(healthAfter, Hero(1).charHealthCurrent);
			Assert.Equal(healthAfter, Hero(2).charHealthCurrent);
			Assert.Equal("pickup1", Data.soundManager.audio.clip.name);
		}

		[Fact]
		public void CakeHealCapsAtMaxAndEatEffectsFollowEachHero()
		{
			Stage();
			Hero(1).charHealthCurrent = Hero(1).charHealthMax;
			Hero(2).charHealthCurrent = 2;
			GameObject item = Drop("pickup_smallcake");
			Assert.True(Until(() => !item, 30));
			Assert.Equal(Hero(1).charHealthMax, Hero(1).charHealthCurrent);
			Assert.Equal(3, Hero(2).charHealthCurrent);
			Assert.Equal(2, Clones("EffectHeal").Length);
			GameObject[] generators = Clones("EffectGeneratorEat");
			Assert.Equal(new[] { Hero(1).transform, Hero(2).transform }, generators.Select(g => g.transform.parent).OrderBy(t => t.name).ToArray());

			// Each generator makes three EffectEat over about 1.4 s, 8 above where it is, then goes.
			Assert.True(Until(() => Clones("EffectGeneratorEat").Length == 0, 100));
			Assert.Equal(6, Clones("EffectEat").Length);
		}

		[Fact]
		public void FragmentMarksItsWorldsStarSavesAndAnnouncesItself()
		{
			Stage(2);
			World.BeginScene();
			GameObject g = Scenes.obj("Fragment", Referee.Hero1.transform.position + new Vector3(20, 0, 0), "Pickup");
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(4, 6, 10);
			managerPickup fragment = g.AddComponent<managerPickup>();
			fragment.pickupID = 4;
			fragment.subID = 1;
			fragment.graphic = Scenes.obj("Graphic", g.transform.position);
			fragment.graphic.transform.parent = g.transform;
			World.EndScene();

			Game.Wait(30);
			Assert.NotEqual(0f, fragment.graphic.transform.eulerAngles.z);
			Assert.True(Until(() => !g, 240));
			Assert.Equal(1, Data.list_wyvernFragments[1]);
			Assert.Equal("1", Data.saveData[2]);
			Assert.Equal("1", PlayerPrefs.GetString(SaveDataManager.keyPrefix + 2));
			Assert.Single(Clones("message_wyvernitePickup"));
			Assert.Single(Clones("EffectFlash3"));

			// The next start finds the star, and the same fragment is gone at once.
			PlayerPrefs.path = prefsFile;
			Game.Boot();
			Assert.Equal(1, Data.list_wyvernFragments[1]);
			Stage(2);
			World.BeginScene();
			GameObject again = Scenes.obj("Fragment", new Vector3(-40, 13, 0), "Pickup");
			managerPickup same = again.AddComponent<managerPickup>();
			same.pickupID = 4;
			same.subID = 1;
			World.EndScene();
			Game.Wait(1);
			Assert.False(again);
		}

		[Fact]
		public void WyverniteMessagePlaysTheFanfareThenTheStageMusicAndFadesAway()
		{
			Stage();
			GameObject message = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/message_wyvernitePickup"));
			Game.Wait(2);
			Assert.Equal("Fanfare", Data.audioPlayer.clip.name);
			Assert.False(Data.audioPlayer.loop);
			Game.Wait(280);
			Assert.Equal("GrassyWorld", Data.audioPlayer.clip.name);
			Assert.True(Data.audioPlayer.loop);
			Assert.True(message);
			Assert.True(Until(() => !message, 200));
		}
	}
}
