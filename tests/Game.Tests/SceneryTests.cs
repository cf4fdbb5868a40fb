// Dark stages and scenery (job 21): each script on its object, added to a stage that the host's builder
// made.
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SceneryTests : WorldTest
	{
		/// <summary>The size the overlay is drawn at (the hole in the dark grows with it).</summary>
		static float Scale(managerDarkness d)
		{
			return (float)typeof(managerDarkness).GetField("drawingScale", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
		}

		[Fact]
		public void DarknessOpensForAWizardAndClosesWhenItIsGone()
		{
			// Hero 1 starts as a wizard; the second slot holds the knight.
			Data.equippedPower1 = 3;
			Data.equippedPower2 = 1;
			Load("scene_world3_4");
			managerDarkness dark = null;
			Scene(() => dark = Scenes.textured(On.Obj("Darkness", Vector3.zero).AddComponent<managerDarkness>()));
			Unlock();

			// Full dark for 140 ticks from the unlock, wizard or not: the overlay shrinks to its floor.
			Game.Wait(275);
			Assert.False(dark.wizardExists);
			Assert.Equal(2f, Scale(dark));
			Assert.Empty(Clones("prop_attackEater"));
			Game.Wait(6);
			Assert.True(dark.wizardExists);
			GameObject[] eater = Clones("prop_attackEater");
			Assert.Single(eater);
			Assert.Equal(On.Hero1.transform.position.x, eater[0].transform.position.x, 0);
			Assert.Single(Clones("TransitionFlashWhite"));
			Game.Wait(125);
			Assert.Equal(10f, Scale(dark));

			// Hero 1 turns knight: the dark closes in again; made a wizard again, it flashes again.
			On.DragPower(270, On.Hero1);
			Assert.Equal(1, On.Hero1.GetComponent<managerHero>().charClass);
			Game.Wait(125);
			Assert.False(dark.wizardExists);
			Assert.Equal(2f, Scale(dark));
			On.DragPower(110, On.Hero1);
			Game.Wait(1);
			Assert.True(dark.wizardExists);
			Assert.Equal(2, Clones("TransitionFlashWhite").Length);
		}

		[Fact]
		public void SceneryFollowsTheHeroAndTheDoorAndMagicMoveOnlyInPlay()
		{
			Load("scene_world1_10");
			managerLightFilter light = null;
			managerFollowingBackground back = null;
			managerRisingBossDoor door = null;
			managerMagicUseEffect magic = null;
			Scene(() =>
			{
				GameObject l = On.Obj("LightFilter", Vector3.zero);
				light = l.AddComponent<managerLightFilter>();
				light.followingObject = On.Hero1;
				light.xOffset = 5;
				light.yOffset = 20;
				light.graphic = On.Graphic(l);
				back = On.Obj("Background", new Vector3(0, 60, 30)).AddComponent<managerFollowingBackground>();
				back.followingObject = On.Hero1;
				door = On.Obj("BossDoor", new Vector3(90, 20, 0)).AddComponent<managerRisingBossDoor>();
				GameObject m = On.Obj("MagicUseEffect", new Vector3(30, 30, 0));
				magic = m.AddComponent<managerMagicUseEffect>();
				magic.graphic = On.Obj("Graphic", m.transform.position, "Untagged", m);
			});
			// Locked: the door and the magic stay as they are.
			Game.Wait(100);
			Assert.Equal(20f, door.transform.position.y);
			Assert.Equal(Vector3.one, magic.transform.localScale);
			Assert.Equal(Quaternion.identity, magic.graphic.transform.rotation);

			// In play, a second: the door rises 6, the magic grows 0.3 and turns 300 degrees.
			Unlock();
			float y = door.transform.position.y, size = magic.transform.localScale.x, turn = magic.graphic.transform.eulerAngles.z;
			Game.Wait(60);
			Assert.Equal(y + 6f, door.transform.position.y, 0.001f);
			Assert.Equal(size + 0.3f, magic.transform.localScale.x, 0.001f);
			Assert.Equal(turn + 300f, magic.graphic.transform.eulerAngles.z, 0.1f);

			// The magic swells to 1.5, shrinks back to 1 and swells again; the door stops after about 24 units.
			float top = 0, low = 2;
			for (int i = 0; i < 240; i++)
			{
				World.Step();
				top = System.Math.Max(top, magic.transform.localScale.x);
				if (top > 1.49f) low = System.Math.Min(low, magic.transform.localScale.x);
			}
			Assert.InRange(top, 1.49f, 1.51f);
			Assert.InRange(low, 0.99f, 1.001f);
			Assert.InRange(magic.transform.localScale.x, 1.49f, 1.51f);
			Assert.InRange(door.transform.position.y, 43.9f, 44.2f);
			Game.Wait(60);
			Assert.InRange(door.transform.position.y, 43.9f, 44.2f);

			// The filter and the background keep with hero 1 as it walks on.
			Vector3 hero = On.Hero1.transform.position;
			Assert.True(hero.x > 10);
			Assert.Equal(new Vector3(hero.x + 5, hero.y + 20, -40), light.transform.position);
			Assert.NotEqual(Quaternion.identity, light.graphic.transform.rotation);
			Assert.Equal(new Vector3(hero.x, 60, 30), back.transform.position);
		}
	}
}
