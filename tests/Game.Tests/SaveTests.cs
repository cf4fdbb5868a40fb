/*
 * Writes two save slots, spawns the SaveDataManager prefab, which removes itself within a step,
 * then reboots from the same prefs file and checks that the slots and the derived fragment star
 * come back.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveTests : WorldTest
	{
		[Fact]
		public void SavePointComesBackAtTheNextStart()
		{
			Data.saveData[2] = "1";
			Data.saveData[22] = "41";
			Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/SaveDataManager"));
			World.Step();
			Assert.DoesNotContain(World.all, g => g.name.StartsWith("SaveDataManager"));

			PlayerPrefs.path = prefsFile;
			Game.Boot();
			Assert.Equal("41", Data.saveData[22]);
			Assert.Equal(1, Data.list_wyvernFragments[1]);
			Data.updateSaveDataBasic();
			Assert.Equal("1", Data.saveData[2]);
		}
	}
}
