// The start: does the host's part for one small level built in code, plays it for ten seconds with
// scripted input, and prints a line a second.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Adds the component types in the order given; outside Host.Frame the scripts get no Awake
	/// yet, which instead runs in the first frame's wake pass.
	/// </summary>
	static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static void Box(GameObject go, Vector3 size, bool trigger)
	{
		var box = (BoxCollider)go.AddComponent(typeof(BoxCollider));
		box.size = size;
		box.isTrigger = trigger;
	}

	static void Main()
	{
		// The camera's TrackAxis target can only be set once the player exists, so it is filled in
		// after the player is built.
		var cam = Make("Main Camera", new Vector3(0, 1, -7), typeof(Camera), typeof(Tweener), typeof(TrackAxis));
		cam.tag = "MainCamera";
		Box(Make("Ground", new Vector3(10, -1, 0)), new Vector3(40, 1, 2), false);

		var checkPoint = Make("CheckPoint", new Vector3(0, -1, 0), typeof(ParticleEmitter));
		Box(checkPoint, Vector3.one, true);
		checkPoint.AddComponent(typeof(CheckPoint));

		var player = Make("Player", Vector3.zero, typeof(Renderer), typeof(PlatformerController), typeof(PopController), typeof(Tweener));
		player.tag = "Player";
		var anim = (AnimationManager2D)player.AddComponent(typeof(AnimationManager2D));
		// The array is replaced after AddComponent, whose serializer fill only reached the default
		// one-element array, so each entry must be built here; a null entry would fail in Update.
		// Each entry keeps AnimationData's defaults, such as 4 cells at 10 fps.
		anim.animations = new AnimationData[6];
		string[] names = { "Idle", "Walk", "Jump", "JumpEnd", "Fall", "Land" };
		for (int i = 0; i < names.Length; i++) anim.animations[i] = new AnimationData { animName = names[i] };
		((PlatformerController)player.GetComponent(typeof(PlatformerController))).spawnPoint = checkPoint.transform;
		((TrackAxis)cam.GetComponent(typeof(TrackAxis))).target = player.transform;

		foreach (float x in new[] { 2f, 5f })
			Box(Make("Apple", new Vector3(x, 0.5f, 0), typeof(Renderer), typeof(ParticleEmitter), typeof(Collectible)), Vector3.one, true);
		var block = Make("Block", new Vector3(7, 2.5f, 0), typeof(Renderer), typeof(Poppable));
		Box(block, Vector3.one, false);
		var poppable = (Poppable)block.GetComponent(typeof(Poppable));

		((GlobalUpdate)Make("Global", Vector3.zero, typeof(GlobalUpdate)).GetComponent(typeof(GlobalUpdate))).initTimer = true;
		var fruitText = (TextMesh)Make("Fruit Text", Vector3.zero, typeof(TextMesh), typeof(FruitText)).GetComponent(typeof(TextMesh));
		var timerText = (TextMesh)Make("Timer Text", Vector3.zero, typeof(TextMesh), typeof(TimerText)).GetComponent(typeof(TextMesh));

		// 600 frames of 1/60 s make ten simulated seconds; t is the time at the end of each frame,
		// so frame 30 gives t = 0.5.
		for (int frame = 1; frame <= 600; frame++)
		{
			float t = frame / 60f;
			// Input is set before Host.Frame because the frame's Input.NextFrame copies held
			// buttons into this frame's state, so a press reads as down on its first frame.
			// Horizontal is 1 from just after 0.5 s to 3 s and from 4 s to 8 s, so frame 30 (t =
			// 0.5) still gets 0 and frame 31 gets 1.
			Input.SetAxis("Horizontal", (t > 0.5f && t < 3) || (t > 4 && t < 8) ? 1 : 0);
			// Jump is held for about 0.3 s, overlapping the end of the first run; Pop is held for
			// about 0.1 s from 4 s.
			Input.SetButton("Jump", t > 2.8f && t < 3.1f);
			Input.SetButton("Pop", t > 4 && t < 4.1f);
			Host.Frame(1 / 60f);
			// Prints once per 60 frames, that is once per simulated second; {t,4:0} pads the whole
			// seconds to four characters.
			if (frame % 60 == 0)
			{
				Vector3 p = player.transform.position;
				Console.WriteLine($"{t,4:0}s  player ({p.x:0.00}, {p.y:0.00}, {p.z:0.00})  fruit {fruitText.text}  timer {timerText.text}  score {PlayerData.GetScore()}  block {poppable.GetCurrentPopLayer()}");
			}
		}
	}
}
