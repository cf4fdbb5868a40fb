// The host's builder for the stage scenes: one small stage for every stage scene name. Ground on
// top at y 10, the heroes walking right from x 0, an oblob on the way and the goal further right.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public const float GroundTop = 10f, EnemyX = 50f, GoalX = 110f;

		static void stage(string name)
		{
			// The game data is made at the first screen; a test that loads a stage at once has none yet
			// (its Instance getter would make it here, held back from Awake), so the default loadout is used.
			managerGameData d = World.all.Select(g => g.GetComponent<managerGameData>()).FirstOrDefault(c => c != null);
			solid("Ground", new Vector3(150f, GroundTop - 10f, 0f), new Vector3(600f, 20f, 20f), "Terrain");

			gameplayManager gm = obj("gameplayManager").AddComponent<gameplayManager>();
			gm.Hero1 = hero("Hero1", new Vector3(0f, GroundTop + 3f, 0f), d != null ? d.equippedPower1 : 1, 0);
			gm.Hero2 = hero("Hero2", new Vector3(-8f, GroundTop + 3f, 0f), 1, 1);

			GameObject cam = obj("Main Camera", new Vector3(10f, 35f, -80f), "MainCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<managerCamera>().targetObject = gm.Hero1;

			obj("HUD").AddComponent<managerHUD>();
			obj("GameplayControl").AddComponent<managerGameplayControl>();
			soundPlayer();
			enemy(new Vector3(EnemyX, GroundTop + 3f, 0f));
			boss(name, goal(new Vector3(GoalX, GroundTop + 5f, 0f)));
		}

		/// <summary>A solid box collider (ground, wall) with the tag.</summary>
		public static GameObject solid(string name, Vector3 position, Vector3 size, string tag = "Untagged")
		{
			GameObject g = obj(name, position, tag);
			g.AddComponent<BoxCollider>().size = size;
			return g;
		}

		/// <summary>A hero root tagged Player (controller, managerHero, managerActor, managerAIHero,
		/// managerAnimationHero) with a Model child (renderer) and a Touch child: the trigger box tagged
		/// Player that taps pick, deeper than the controller so a ray from the camera meets it first.</summary>
		public static GameObject hero(string name, Vector3 position, int charClass, int characterType)
		{
			GameObject root = obj(name, position, "Player");
			CharacterController cc = root.AddComponent<CharacterController>();
			cc.radius = 2f;
			cc.height = 6f;
			managerHero h = root.AddComponent<managerHero>();
			h.charClass = charClass;
			h.characterType = characterType;
			h.charName = name;
			actor(root, "Model");
			root.AddComponent<managerAIHero>();
			root.AddComponent<managerAnimationHero>();
			GameObject touch = obj("Touch", position, "Player");
			touch.transform.parent = root.transform;
			BoxCollider box = touch.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(6f, 8f, 12f);
			return root;
		}

		/// <summary>managerActor on the root, with its model: a child holding the renderer.</summary>
		static managerActor actor(GameObject root, string modelName)
		{
			managerActor a = root.AddComponent<managerActor>();
			GameObject model = obj(modelName, root.transform.position);
			model.transform.parent = root.transform;
			model.AddComponent<MeshRenderer>();
			a.actorModel = model;
			return a;
		}

		/// <summary>An oblob from its prefab at the position.</summary>
		public static GameObject enemy(Vector3 position)
		{
			GameObject e = (GameObject)Object.Instantiate(Resources.Load("Gameplay/Enemy/Enemy_oblob"));
			e.transform.position = position;
			return e;
		}

		/// <summary>The goal: managerEndOfStage on an object tagged EndOfStage with a tall trigger box and its renderer.</summary>
		public static managerEndOfStage goal(Vector3 position)
		{
			GameObject g = obj("EndOfStage", position, "EndOfStage");
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(6f, 30f, 20f);
			managerEndOfStage end = textured(g.AddComponent<managerEndOfStage>());
			end.spriteRenderer = g.AddComponent<MeshRenderer>();
			return end;
		}
	}
}
