/*
 * Drives the menu scenes through the shared test world by setting Data and save slots, loading a
 * scene, waiting ticks, tapping or sending keys, and then checking the scene that follows, the
 * music and the equipped powers. TapAt turns the viewport points that Scenes gives into pixels for
 * Game.Tap. The values are set before Load because the scene reads them when it starts.
 */
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests : WorldTest
	{
		/// <summary>
		/// Scales a 0 to 1 viewport point to pixels: on a 960 by 640 screen, (0.5, 0.5) taps at
		/// 480, 320.
		/// </summary>
		static void TapAt(Vector2 viewport) { Game.Tap(viewport.x * Screen.width, viewport.y * Screen.height); }

		/// <summary>
		/// A second sound in the same frame goes to childSoundPlayer instead of this source.
		/// </summary>
		static AudioSource MasterPlayer { get { return Data.soundManager.GetComponent<AudioSource>(); } }

		/// <summary>
		/// Sets save slots 1, 3, 5, 7 and 9 to "1"; with them set, world select shows all seven
		/// buttons.
		/// </summary>
		static void SetBossFlags() { foreach (int i in new[] { 1, 3, 5, 7, 9 }) Data.saveData[i] = "1"; }

		[Fact]
		public void TitleGoesToWorldSelectOnJumpAfterASecond()
		{
			Load("scene_title");
			// A tap 20 ticks in leaves the title scene where it is; Jump after another 40 ticks
			// moves it on.
			Game.Tap(480, 320);
			Game.Wait(20);
			Assert.Equal("scene_title", Application.loadedLevelName);
			Game.Wait(40);
			Game.Command("key Jump");
			Assert.True(Game.WaitFor("scene_selectWorld", 60));
			Assert.Equal("TitleTheme", Data.audioPlayer.clip.name);
		}

		[Fact]
		public void WorldButtonsRouteToTheirScreens()
		{
			SetBossFlags();
			// Each tuple holds the button index, the world it should set and the scene it should
			// load; button 6 goes straight to world 7's first stage.
			foreach (var (button, world, scene) in new[] { (0, 1, "scene_controlDisplay"), (1, 2, "scene_selectStage"), (6, 7, "scene_world6_1") })
			{
				Load("scene_selectWorld");
				Game.Wait(70);
				TapAt(Scenes.worldButtonAt(button));
				Assert.True(Game.WaitFor(scene, 60), scene);
				Assert.Equal(world, Data.currentWorld);
			}
			// The loop ends on world 7's button, so these are the powers and track that it leaves.
			Assert.Equal(new[] { 1, 8, 6, 10, 3 }, new[] { Data.equippedPower1, Data.equippedPower2, Data.equippedPower3, Data.equippedPower4, Data.equippedPower5 });
			Assert.Equal("BossTheme", Data.nextTrack.name);
		}

		[Fact]
		public void ControlDisplayTapGoesToStageSelect()
		{
			Load("scene_controlDisplay");
			Game.Tap(480, 320);
			Assert.True(Game.WaitFor("scene_selectStage", 60));
		}

		[Fact]
		public void StageSelectLeftSetsTheTableAndStartLoadsTheStage()
		{
			Data.currentWorld = 2;
			// Slot 19 is where the test expects world 2 stage 10's best time to be read from.
			Data.saveData[19] = "42";
			Load("scene_selectStage");
			Game.Wait(70);
			// Left wraps to stage 10 and at once loads that stage's powers, icon and best time.
			TapAt(Scenes.stageLeftAt);
			Assert.Equal(10, Data.currentStage);
			Assert.Equal(new[] { 1, 4, 10, 3, 8 }, new[] { Data.equippedPower1, Data.equippedPower2, Data.equippedPower3, Data.equippedPower4, Data.equippedPower5 });
			Assert.Same(Data.icon_powerups[10], Data.texture2D_equippedPowerup3);
			Assert.Equal(42, Data.currentBestTime);
			TapAt(Scenes.stageStartAt);
			Assert.Equal("BossTheme", Data.nextTrack.name);
			Assert.True(Game.WaitFor("scene_world1_10", 60));
		}

		[Fact]
		public void StageSelectCancelGoesBackToWorldSelect()
		{
			Load("scene_selectStage");
			Game.Wait(70);
			TapAt(Scenes.stageCancelAt);
			// The cancel sound starts on the master player before the scene changes.
			Assert.Equal("cursor3", MasterPlayer.clip.name);
			Assert.True(Game.WaitFor("scene_selectWorld", 60));
		}

		[Fact]
		public void MusicCutsAtOnceFadesOverAndSoundsPlayOnTheMasterPlayer()
		{
			Load("scene_cinematic1");
			Assert.Equal("BossTheme", Data.audioPlayer.clip.name);
			Assert.Equal(1f, Data.audioPlayer.volume);
			// The title does not cut the boss track: it fades it down, switches to TitleTheme
			// quietly and then fades that up to full volume, looping.
			Load("scene_title");
			Game.Wait(30);
			Assert.Equal("BossTheme", Data.audioPlayer.clip.name);
			Assert.InRange(Data.audioPlayer.volume, 0.05f, 0.7f);
			Game.Wait(60);
			Assert.Equal("TitleTheme", Data.audioPlayer.clip.name);
			Assert.True(Data.audioPlayer.volume < 0.5f);
			Game.Wait(90);
			Assert.Equal(1f, Data.audioPlayer.volume);
			Assert.True(Data.audioPlayer.loop);
			Game.Tap(480, 320);
			Assert.Equal("cursor2", MasterPlayer.clip.name);
			Assert.True(MasterPlayer.isPlaying);
			// A second sound in the same frame goes to the child player, not lost.
			Data.soundManager.playSoundEffect(17);
			Assert.Equal("cursor2", MasterPlayer.clip.name);
			Assert.Equal("kill1", Data.soundManager.childSoundPlayer.audio.clip.name);
			Assert.True(Data.soundManager.childSoundPlayer.audio.isPlaying);
		}

		[Fact]
		public void WorldButtonsShowAndRateFromSaveData()
		{
			Data.saveData[0] = "1";
			Load("scene_selectWorld");
			Assert.Equal(new[] { "rating0", "rating2" }, Ratings());

			// With slot 19's best time, the boss flags and slot 4 set, all seven buttons show.
			Data.saveData[19] = "55";
			SetBossFlags();
			Data.saveData[4] = "1";
			Load("scene_selectWorld");
			Assert.Equal(new[] { "rating0", "rating3", "rating1", "rating3", "rating1", "rating1", "rating0" }, Ratings());
		}

		/// <summary>The star graphic of each world button left in the scene, in button order.</summary>
		static string[] Ratings()
		{
			FieldInfo f = typeof(Mobile_ButtonWorld).GetField("ratingTexture", BindingFlags.Instance | BindingFlags.NonPublic);
			// Ordering by name gives button order while there are at most ten buttons.
			return World.all.Where(g => g.name.StartsWith("button")).OrderBy(g => g.name)
				.Select(g => ((Texture2D)f.GetValue(g.GetComponent<Mobile_ButtonWorld>())).name.Replace("world_", "")).ToArray();
		}

		[Fact]
		public void StageSelectWrapsAndReadsTheShownStagesBestTime()
		{
			Data.currentWorld = 3;
			Data.currentStage = 10;
			Data.saveData[23] = "17";
			Load("scene_selectStage");
			Game.Wait(70);
			// Right from stage 10 wraps to 1; the best time shown only updates on the next step.
			Game.Command("key Right");
			Assert.Equal(1, Data.currentStage);
			foreach (int stage in new[] { 2, 3, 4 }) { Game.Command("key Right"); Assert.Equal(stage, Data.currentStage); }
			World.Step();
			Assert.Equal(17, Data.currentBestTime);
		}

		[Fact]
		public void StageStartRoutesWorldOneToTutorialsAndFirstWorldTwoToThePrelude()
		{
			// After the last case, the prelude route leaves currentWorld at -1 with cinematicLock
			// set.
			foreach (var (world, stage, viewed, scene) in new[] { (1, 3, false, "scene_tutorial_wizard"), (2, 1, true, "scene_world1_1"), (2, 1, false, "scene_world0_1") })
			{
				Data.currentWorld = world;
				Data.currentStage = stage;
				Data.viewedPrelude = viewed;
				Load("scene_selectStage");
				Game.Wait(70);
				TapAt(Scenes.stageStartAt);
				Assert.True(Game.WaitFor(scene, 60), scene);
			}
			Assert.Equal(-1, Data.currentWorld);
			Assert.True(Data.cinematicLock);
		}
	}
}
