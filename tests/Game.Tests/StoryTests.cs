// Story events (job 19): each event on its object, added to a stage that the host's builder made, runs
// its steps on its trigger with the real prefabs it spawns.
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>What the story, sign and scenery tests share: the stage's heroes and objects placed as a scene holds them.</summary>
	static class On
	{
		/// <summary>
		/// Reads through to the referee's hero on every access, so a test sees whichever hero the
		/// current stage holds rather than one cached earlier.
		/// </summary>
		public static GameObject Hero1 { get { return WorldTest.Referee.Hero1; } }
		public static GameObject Hero2 { get { return WorldTest.Referee.Hero2; } }

		/// <summary>
		/// Setting transform.parent after creation keeps the world position, so a child still sits
		/// at the given point and not at an offset from its parent.
		/// </summary>
		public static GameObject Obj(string name, Vector3 at, string tag = "Untagged", GameObject parent = null)
		{
			GameObject g = Scenes.obj(name, at, tag);
			if (parent != null) g.transform.parent = parent.transform;
			return g;
		}

		/// <summary>
		/// The renderer sits on its own child, so tests can read the graphic's scale and rotation
		/// apart from the moving parent; it starts at the parent's position.
		/// </summary>
		public static MeshRenderer Graphic(GameObject parent) { return Obj("Graphic", parent.transform.position, "Untagged", parent).AddComponent<MeshRenderer>(); }

		/// <summary>Drags the power slot at pixel x onto the hero, as the player does.</summary>
		public static void DragPower(float slotX, GameObject hero)
		{
			// The press is at the slot's x and a fixed pixel y of 60.
			Game.Command("press " + slotX + " 60");
			Vector2 p = Game.Pixel(hero.transform.position);
			Game.Command("drag " + p.x + " " + p.y);
			// The hero's pixel is read again before the release, so the drop lands on the hero
			// even if it moved during the drag.
			p = Game.Pixel(hero.transform.position);
			Game.Command("release " + p.x + " " + p.y);
		}
	}

	public class StoryTests : WorldTest
	{
		/// <summary>
		/// Gives an empty name when no clip is loaded, so the Until checks on the music never
		/// dereference a null clip.
		/// </summary>
		static string Music { get { return managerGameData.Instance.audioPlayer.clip != null ? managerGameData.Instance.audioPlayer.clip.name : ""; } }

		/// <summary>A flying oblob from its prefab as Slashula, with the wavy flight and the shooter (off) that the events drive.</summary>
		static managerActor Slashula(Vector3 at)
		{
			// The shooter is added disabled; the tests read its enabled flag to see when an event
			// has turned the shooting on or off.
			GameObject s = Scenes.enemy(at);
			managerActor a = s.GetComponent<managerActor>();
			a.flying = true;
			a.forceProcessing = true;
			s.AddComponent<aicontrol_wavyflight>();
			s.AddComponent<aicontrol_shootHazardProjectile>().enabled = false;
			return a;
		}

		/// <summary>
		/// Each event gets a trigger box of width by 30 by 20 before the component goes on; the
		/// default width is 4.
		/// </summary>
		static T Event<T>(Vector3 at, float width = 4f) where T : MonoBehaviour
		{
			GameObject e = On.Obj(typeof(T).Name, at);
			Trigger(e, new Vector3(width, 30, 20));
			return e.AddComponent<T>();
		}

		[Fact]
		public void SlashulaStealsThePowersAndTheRingGivesThemBack()
		{
			Data.currentWorld = 7;
			Data.currentStage = 1;
			Load("scene_world6_1");
			managerHero[] heroes = null;
			managerActor slashula = null;
			eventSlashulaStealsPowers steal = null;
			eventReturnPowers back = null;
			managerStolenPowers ring = null;
			Scene(() =>
			{
				On.Obj("managerSetPowers", Vector3.zero).AddComponent<managerSetPowers>();
				GameObject h3 = Scenes.hero("Hero3", new Vector3(-16, Scenes.GroundTop + 3, 0), 6, 0);
				GameObject h4 = Scenes.hero("Hero4", new Vector3(-24, Scenes.GroundTop + 3, 0), 10, 1);
				// The order Hero1, Hero2, Hero3, Hero4 is kept for the data setter and the AI
				// array, so index k means the same hero in both.
				heroes = new[] { On.Hero1, On.Hero2, h3, h4 }.Select(h => h.GetComponent<managerHero>()).ToArray();
				managerHeroGameDataSetter set = On.Obj("managerHeroGameDataSetter", Vector3.zero).AddComponent<managerHeroGameDataSetter>();
				set.hero1 = heroes[0]; set.hero2 = heroes[1]; set.hero3 = heroes[2]; set.hero4 = heroes[3];
				slashula = Slashula(new Vector3(40, 40, 0));
				steal = Event<eventSlashulaStealsPowers>(new Vector3(15, 20, 0));
				steal.manager_enemy = slashula;
				steal.manager_enemyWavyFlight = slashula.GetComponent<aicontrol_wavyflight>();
				steal.manager_shootprojectile = slashula.GetComponent<aicontrol_shootHazardProjectile>();
				managerAIHero[] ai = heroes.Select(h => h.GetComponent<managerAIHero>()).ToArray();
				steal.hero1AI = ai[0]; steal.hero2AI = ai[1]; steal.hero3AI = ai[2]; steal.hero4AI = ai[3];
				// The stolen ring in the scene is the same prop as the one that comes back.
				ring = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_stolenPowersReturn"))).GetComponent<managerStolenPowers>();
				// This spot is checked later: the returning ring must appear exactly where this
				// ring stood.
				ring.transform.position = new Vector3(60, 30, 0);
				back = Event<eventReturnPowers>(new Vector3(35, 20, 0));
				back.hero1AI = ai[0]; back.hero2AI = ai[1];
				back.object_stolenPowers = ring;
			});
			// One step lets the scene's managers apply the loadout and hero data before they are
			// asserted.
			World.Step();
			Texture2D[] icons = Data.icon_powerups;
			// Checks the five equipped IDs and that each slot's icon is the icon_powerups entry at
			// that same ID, e.g. slot 2 holding 8 must show icons[8].
			Action<int, int, int, int, int> loadout = (p1, p2, p3, p4, p5) =>
			{
				Assert.Equal(new[] { p1, p2, p3, p4, p5 }, new[] { Data.equippedPower1, Data.equippedPower2, Data.equippedPower3, Data.equippedPower4, Data.equippedPower5 });
				Assert.Equal(new[] { icons[p1], icons[p2], icons[p3], icons[p4], icons[p5] }, new[] { Data.texture2D_equippedPowerup1, Data.texture2D_equippedPowerup2, Data.texture2D_equippedPowerup3, Data.texture2D_equippedPowerup4, Data.texture2D_equippedPowerup5 });
			};
			loadout(1, 8, 6, 10, 3);
			Assert.Equal(4, Data.numberOfHeroes);
			Assert.Same(heroes[3], Data.manager_hero4);

			// Hero 1 walks into the event: powers are held, Slashula shoots, then the powers drop as pickups.
			Assert.True(Until(() => steal.eventActivated, 400));
			Assert.True(Data.preventPowerChange);
			Assert.True(steal.manager_shootprojectile.enabled);
			Assert.True(Until(() => steal.eventStage == 1, 300));
			Assert.False(steal.manager_shootprojectile.enabled);
			Assert.False(Data.preventPowerChange);
			// The pickups' power IDs are sorted before comparing, so the order in which they spawn
			// does not matter.
			Assert.Equal(new[] { 1, 1, 6, 10 }, Clones("EffectDefeatedHeroLostPowerPermanent").Select(g => g.GetComponent<managerDefeatedHeroLostPower>().powerID).OrderBy(x => x));
			Assert.All(heroes, h => Assert.Equal(0, h.charClass));
			// After the theft every slot holds ID 0 and shows icons[0].
			loadout(0, 0, 0, 0, 0);
			Assert.True(Until(() => Music == "FarewellDearFriends", 60));

			// Slashula climbs away; the heroes walk on into the ring's event, which swaps the ring and gives the powers back.
			Assert.True(Until(() => back.eventActivated, 400));
			// Slashula started at y 40, so being above 60 shows it has climbed away.
			Assert.True(slashula.transform.position.y > 60);
			// The speed-up to 2 is only asserted one step after activation.
			World.Step();
			Assert.Equal(2f, ring.speedMultiplier);
			Assert.True(Until(() => back.eventStep == 2, 200));
			managerStolenPowers returning = back.object_returningPowers;
			// The destroyed ring tests false through Unity's object bool conversion, while the
			// returning one replaces it.
			Assert.False(ring);
			Assert.Equal(new Vector3(60, 30, 0), returning.transform.position);
			Assert.True(Until(() => back.eventStep == 3, 100));
			Assert.Equal(0.35f, returning.speedMultiplier);
			// The live ring slows down: 50 x 0.35 degrees a second.
			float turn = returning.transform.eulerAngles.z;
			Game.Wait(30);
			// At 50 x 0.35 = 17.5 degrees a second, 8.75 degrees means the 30-frame wait spans
			// half a second; adding 360 before the modulo keeps the angle difference positive when
			// z wraps past 360.
			Assert.Equal(8.75f, (returning.transform.eulerAngles.z - turn + 360f) % 360f, 0.01f);
			// The event removes itself, and the returning ring is gone once it has; the original
			// loadout 1, 8, 6, 10, 3 is back in place.
			Assert.True(Until(() => !back, 100));
			Assert.False(returning);
			loadout(1, 8, 6, 10, 3);
			Assert.All(heroes, h => Assert.Equal(0, h.charClass));
		}

		[Fact]
		public void PreludeChaseEndsInTheBlastAndFreesTheHero()
		{
			// As the stage select starts the prelude.
			Data.currentWorld = -1;
			// The prelude runs with the cinematic lock on and world -1.
			Data.cinematicLock = true;
			Load("scene_world0_1");
			managerActor slashula = null;
			GameObject princess = null;
			managerNPC[] npcs = new managerNPC[4];
			eventPrincessChasesSlashula chase = null;
			Scene(() =>
			{
				slashula = Slashula(new Vector3(-20, 30, 0));
				princess = Scenes.hero("Princess", new Vector3(-40, Scenes.GroundTop + 3, 0), 0, 1);
				for (int i = 0; i < 4; i++)
				{
					// The onlookers stand at x -30, -20, -10 and 0, in front of the stage at z 5.
					GameObject n = On.Obj("Onlooker" + i, new Vector3(-30 + 10 * i, Scenes.GroundTop + 3, 5));
					npcs[i] = n.AddComponent<managerNPC>();
					// Two placeholder frames per onlooker; the event's stand texture replacing
					// entry 0 is how the test sees an onlooker stand.
					npcs[i].list_tex2d = new[] { Scenes.placeholder("cheer1"), Scenes.placeholder("cheer2") };
					npcs[i].spriteRenderer = On.Graphic(n);
				}
				chase = Scenes.textured(On.Obj("eventPrincessChasesSlashula", Vector3.zero).AddComponent<eventPrincessChasesSlashula>());
				chase.manager_enemy = slashula;
				chase.manager_enemyWavyFlight = slashula.GetComponent<aicontrol_wavyflight>();
				chase.manager_shootprojectile = slashula.GetComponent<aicontrol_shootHazardProjectile>();
				// The four onlookers fill the event's hero slots.
				chase.hero1 = npcs[0]; chase.hero2 = npcs[1]; chase.hero3 = npcs[2]; chase.hero4 = npcs[3];
				chase.manager_princess = princess.GetComponent<managerAIHero>();
				chase.managerMainHero = On.Hero1.GetComponent<managerAIHero>();
				chase.managerMainHero.allowHeroCinematicLock = true;
				// No trigger starts the chase: the scene holds it started.
				chase.eventActivated = true;
			});
			World.Step();
			// After one step the stage reads 0 and the best time 999.
			Assert.Equal(new[] { 0, 999 }, new[] { Data.currentStage, (int)Data.currentBestTime });
			Assert.True(Until(() => chase.manager_shootprojectile.enabled, 200));
			Assert.True(Until(() => Clones("hazard_fireball").Length > 0, 200));
			Assert.True(Until(() => Music == "DesperateChase", 200));

			// The onlookers stand as the princess runs past them; at x 35 she stops and the shooting ends.
			Assert.True(Until(() => princess.transform.position.x >= -25, 600));
			World.Step();
			Assert.Same(chase.heroStand, npcs[0].list_tex2d[0]);
			Assert.NotSame(chase.heroStand, npcs[2].list_tex2d[0]);
			Assert.True(Until(() => chase.eventStep == 1, 600));
			// By the time she stops, onlooker 3 at x 0 has been passed and stands too.
			Assert.Same(chase.heroStand, npcs[3].list_tex2d[0]);
			Assert.False(chase.manager_shootprojectile.enabled);

			// She takes the knight's power, runs on, and the blast takes her and Slashula.
			Assert.True(Until(() => chase.eventStep == 3, 200));
			Assert.False(chase.manager_shootprojectile.enabled);
			Assert.Equal(1, princess.GetComponent<managerHero>().charClass);
			Assert.Equal(0, Data.selectedNewPowerup);
			Assert.True(chase.managerMainHero.allowHeroCinematicLock);
			// Hero1 is still held at x 0 during the cinematic step.
			Assert.Equal(0f, On.Hero1.transform.position.x);
			Assert.True(Until(() => chase.eventStep == 4, 300));
			World.Step();
			Assert.False(princess);
			Assert.False(slashula);
			// Both blast effects and their smoke are sorted by x, so their spawn order does not
			// matter; the smoke sits at z 8, behind the flashes at z 4.
			Assert.Equal(new[] { new Vector3(66, 86, 4), new Vector3(86, 86, 4) }, Clones("EffectExplode").Select(g => g.transform.position).OrderBy(p => p.x));
			Assert.Equal(new[] { new Vector3(66, 86, 8), new Vector3(86, 86, 8) }, Clones("EffectExplodeSmoke").Select(g => g.transform.position).OrderBy(p => p.x));
			// The blast releases the main hero's cinematic lock, after which Hero1 walks past x 5.
			Assert.False(chase.managerMainHero.allowHeroCinematicLock);
			Assert.True(Until(() => chase.eventStep == 5, 60));
			Assert.True(Until(() => Music == "FarewellDearFriends", 120));
			Assert.True(Until(() => On.Hero1.transform.position.x > 5, 300));
		}

		/// <summary>The princess's event with the star entries of saveData 0, 2, 4, 6, 8 set to "1" up to the count.</summary>
		static eventPrincessGrantsPower Princess(int stars, out managerActor slashula)
		{
			// Entry 2k is "1" for each k below the star count; with 4 stars entries 0, 2, 4 and 6
			// are "1" and entry 8 is "0".
			for (int k = 0; k < 5; k++) managerGameData.Instance.saveData[2 * k] = k < stars ? "1" : "0";
			managerGameData.Instance.currentWorld = 7;
			Load("scene_world6_1");
			eventPrincessGrantsPower ev = null;
			managerActor s = null;
			// The lambda writes to locals, because C# does not let a lambda capture an out
			// parameter; the out value is set only after the scene is built.
			Scene(() =>
			{
				s = Slashula(new Vector3(40, 40, 0));
				ev = Event<eventPrincessGrantsPower>(new Vector3(15, 20, 0));
				ev.princessNPC = On.Obj("Princess", new Vector3(20, 13, 0));
				ev.wyverniteArmor = On.Obj("WyverniteArmor", new Vector3(20, 20, 0));
				ev.magicEffect = On.Obj("MagicEffect", new Vector3(20, 20, 0));
				ev.manager_enemy = s;
				ev.hero1AI = On.Hero1.GetComponent<managerAIHero>();
				ev.hero2AI = On.Hero2.GetComponent<managerAIHero>();
			});
			World.Step();
			slashula = s;
			return ev;
		}

		[Fact]
		public void PrincessGrantsTheWyverniteArmorWithAllFiveStars()
		{
			managerActor slashula;
			eventPrincessGrantsPower ev = Princess(5, out slashula);
			GameObject armor = ev.wyverniteArmor;
			Assert.True(Until(() => ev.eventActivated, 600));
			World.Step();
			// The armor object is destroyed on activation while the princess stays.
			Assert.False(armor);
			Assert.True(ev.princessNPC);
			Assert.Equal(11, Data.equippedPower1);
			Assert.Same(Data.icon_powerups[11], Data.texture2D_equippedPowerup1);
			Assert.Equal(11, On.Hero1.GetComponent<managerHero>().charClass);
			Assert.Equal(11, On.Hero2.GetComponent<managerHero>().charClass);
			Assert.Equal(0, Data.selectedNewPowerup);
			Assert.True(Until(() => Music == "DesperateChase", 200));
			// Once the heroes are let go, Slashula flies off to the right.
			Assert.True(Until(() => ev.eventStage == 2, 60));
			World.Step();
			// After the release Slashula faces right with a horizontal speed of 7.
			Assert.Equal(1, slashula.faceDirection);
			Assert.Equal(7f, slashula.speedHorzCurrent);
		}

		[Fact]
		public void PrincessLeavesWithFourStars()
		{
			managerActor slashula;
			eventPrincessGrantsPower ev = Princess(4, out slashula);
			// With one star short, the event, the princess, the armor and the effect are all
			// already destroyed after the single step in Princess.
			GameObject[] gone = { ev.gameObject, ev.princessNPC, ev.wyverniteArmor, ev.magicEffect };
			Assert.All(gone, g => Assert.False(g));
			// Even after a long wait Hero1 keeps class 1 and power 1, as nothing grants the armor.
			Game.Wait(400);
			Assert.Equal(1, On.Hero1.GetComponent<managerHero>().charClass);
			Assert.Equal(1, Data.equippedPower1);
		}

		[Fact]
		public void OnlyAnEnemyKidnapsTheTree()
		{
			Load("scene_world1_1");
			effectKidnappedTree taken = null, kept = null;
			Scene(() =>
			{
				GameObject oblob = One<managerEnemy>().gameObject;
				// The tree at the oblob's spot is made first and so becomes taken; the one on
				// Hero1 is kept.
				foreach (Vector3 at in new[] { oblob.transform.position, On.Hero1.transform.position })
				{
					GameObject t = On.Obj("KidnappedTree", at);
					Trigger(t, new Vector3(6, 10, 10));
					effectKidnappedTree tree = t.AddComponent<effectKidnappedTree>();
					tree.graphic = On.Graphic(t);
					if (taken == null) taken = tree; else kept = tree;
				}
			});
			Game.Wait(2);
			// A single white flash shows only one tree reacted, and the count is still one a
			// second later.
			Assert.Single(Clones("TransitionFlashWhite"));
			Game.Wait(60);
			Vector3 scale = taken.graphic.transform.localScale;
			// After 60 frames the taken tree's graphic has shrunk to about 0.8 and turned, while
			// the kept one keeps scale 1.
			Assert.InRange(scale.x, 0.78f, 0.81f);
			Assert.NotEqual(Quaternion.identity.eulerAngles, taken.graphic.transform.eulerAngles);
			Assert.Equal(Vector3.one, kept.graphic.transform.localScale);
			Assert.Single(Clones("TransitionFlashWhite"));

			// Once shrunk to 0.1 it drifts right at 18 a second.
			float x = taken.transform.position.x;
			Assert.True(Until(() => taken.transform.position.x > x, 300));
			x = taken.transform.position.x;
			Game.Wait(60);
			// The drift is checked to one decimal place: 18 units in the 60-frame wait, which
			// spans one second at that rate.
			Assert.Equal(x + 18f, taken.transform.position.x, 1);
		}
	}
}
