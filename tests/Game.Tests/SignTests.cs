// Signs, NPCs and tutorials (job 20): each script on its object, added to a stage that the host's
// builder made.
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SignTests : WorldTest
	{
		/// <summary>The tutorial's dialogue box at the heroes' start, small until it grows in.</summary>
		static managerNecessaryDialogue Dialogue()
		{
			managerNecessaryDialogue d = null;
			Scene(() =>
			{
				GameObject g = On.Obj("NecessaryDialogue", On.Hero1.transform.position);
				g.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				Trigger(g, new Vector3(100, 300, 200));
				d = g.AddComponent<managerNecessaryDialogue>();
			});
			return d;
		}

		[Fact]
		public void TutorialHoldsTheGameForItsDialogueAndHeroOneUntilItIsAWizard()
		{
			Data.currentWorld = 1;
			Data.equippedPower2 = 3;
			Data.currentBestTime = 999;
			Load("scene_world1_1");
			managerNecessaryDialogue dialogue = Dialogue();
			managerHero h1 = On.Hero1.GetComponent<managerHero>();
			managerHeroDelayerForJob delayer = null;
			managerUsePowerInstruction instruction = null;
			managerSignHint hint = null;
			Scene(() =>
			{
				delayer = On.Obj("HeroDelayer", Vector3.zero).AddComponent<managerHeroDelayerForJob>();
				delayer.targetHero = h1;
				delayer.targetJob = 3;
				GameObject i = On.Obj("UsePowerInstruction", new Vector3(0, 30, 0));
				i.AddComponent<MeshRenderer>();
				instruction = Scenes.textured(i.AddComponent<managerUsePowerInstruction>());
				instruction.targetHero = h1;
				instruction.delayer = delayer;
				GameObject s = On.Obj("SignHint", new Vector3(20, 15, 5));
				hint = s.AddComponent<managerSignHint>();
				hint.spriteRenderer = On.Graphic(s);
				hint.jobID = 3;
			});
			World.Step();
			Assert.Same(Data.icon_usepowerup[3], hint.spriteRenderer.material.mainTexture);
			Assert.True(dialogue.activated);

			// The dialogue grows in and stays up: play is still held past the stage's own 3.3 s.
			Game.Wait(250);
			Assert.True(Data.gameLock);
			Assert.Equal(Vector3.one, dialogue.transform.localScale);
			Assert.True(Until(() => !Data.gameLock, 30));
			Assert.True(Until(() => !dialogue, 90));

			// Hero 1 is held in place with the first picture up.
			float x = h1.transform.position.x;
			Game.Wait(60);
			Assert.True(h1.movementLock);
			Assert.Equal(x, h1.transform.position.x, 1);
			Assert.Equal(instruction.tex2d_first, instruction.renderer.material.mainTexture);

			// Holding the wizard's slot swaps the picture; dropping it on hero 1 lets the hero go.
			Game.Command("press 270 60");
			Assert.Equal(instruction.tex2d_second, instruction.renderer.material.mainTexture);
			Vector2 p = Game.Pixel(h1.transform.position);
			Game.Command("drag " + p.x + " " + p.y);
			p = Game.Pixel(h1.transform.position);
			Game.Command("release " + p.x + " " + p.y);
			Assert.Equal(3, h1.charClass);
			Game.Wait(1);
			Assert.False(h1.movementLock);
			Assert.False(delayer);
			Assert.False(instruction);
			Assert.True(Until(() => h1.transform.position.x > x + 5, 200));
		}

		[Fact]
		public void DialogueIsGoneOnALaterAttempt()
		{
			Data.currentBestTime = 41;
			Load("scene_world1_1");
			managerNecessaryDialogue dialogue = Dialogue();
			Game.Wait(2);
			Assert.False(dialogue);
			Assert.True(Until(() => !Data.gameLock, 205));
		}

		[Fact]
		public void MoveSignTurnsAPassingHeroAndLetsItGo()
		{
			Load("scene_world1_1");
			managerMovesign sign = null;
			Scene(() =>
			{
				GameObject g = On.Obj("MoveSign", new Vector3(15, 20, 0));
				Trigger(g, new Vector3(4, 30, 20));
				sign = g.AddComponent<managerMovesign>();
				sign.moveDirection = 0;
			});
			// The oblob is moved out of reach: a hero busy with an enemy keeps its facing.
			One<managerEnemy>().transform.position = new Vector3(200, 13, 0);
			managerHero h1 = On.Hero1.GetComponent<managerHero>();
			Unlock();
			Assert.True(Until(() => h1.overrideFollowMainHero, 300));
			Assert.Equal(0, h1.manager_actor.faceDirection);
			Assert.True(Until(() => !h1.overrideFollowMainHero, 300));
			Assert.True(h1.transform.position.x < 15);
		}

		[Fact]
		public void NpcLoopsItsFramesAndOnlyAnEnemyKnocksTheSignDown()
		{
			Load("scene_world1_1");
			managerNPC npc = null;
			managerSignKnockDown byEnemy = null, byHero = null;
			Scene(() =>
			{
				GameObject n = On.Obj("NPC", new Vector3(-30, 13, 5));
				npc = Scenes.textured(n.AddComponent<managerNPC>());
				npc.list_tex2d = new[] { Scenes.placeholder("npc0"), Scenes.placeholder("npc1"), Scenes.placeholder("npc2") };
				npc.spriteRenderer = On.Graphic(n);
				npc.textRenderer = On.Obj("Text", new Vector3(-30, 20, 5), "Untagged", n).AddComponent<MeshRenderer>();
				foreach (GameObject at in new[] { One<managerEnemy>().gameObject, On.Hero1 })
				{
					GameObject s = On.Obj("KnockDownSign", at.transform.position);
					Trigger(s, new Vector3(6, 10, 10));
					managerSignKnockDown k = s.AddComponent<managerSignKnockDown>();
					if (byEnemy == null) byEnemy = k; else byHero = k;
				}
			});
			World.Step();
			Func<Texture> frame = () => npc.spriteRenderer.material.mainTexture;
			Assert.Same(npc.list_tex2d[0], frame());
			Assert.Same(npc.dialogueText, npc.textRenderer.material.mainTexture);

			// The frames hold while play is locked, then change once a second and wrap.
			Game.Wait(150);
			Assert.Same(npc.list_tex2d[0], frame());
			Unlock();
			Assert.True(Until(() => frame() == npc.list_tex2d[1], 61));
			Game.Wait(60);
			Assert.Same(npc.list_tex2d[2], frame());
			Game.Wait(60);
			Assert.Same(npc.list_tex2d[0], frame());

			// The enemy's sign fell over on the first frames and stopped at about 81 degrees.
			Assert.InRange(byEnemy.transform.eulerAngles.x, 80f, 83f);
			Assert.Equal(Quaternion.identity, byHero.transform.rotation);
		}
	}
}
