using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for each test: a clean engine and game state, and objects built in code.
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		PopManager.ClearPoppables();
		PlayerData.ResetFruit();
		PlayerData.timeLeft = 0;
		PlayerData.timerState = TimerState.Stopped;
	}

	protected static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static T Get<T>(GameObject go) where T : Component => (T)go.GetComponent(typeof(T));

	protected static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		var box = (BoxCollider)go.AddComponent(typeof(BoxCollider));
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	protected static GameObject Ground(Vector3 position, Vector3 size)
	{
		var ground = Make("Ground", position);
		Box(ground, size, false);
		return ground;
	}

	// The main camera and a player standing on a ground box: the scene most jobs start from.
	protected static GameObject Player(Vector3 position)
	{
		var cam = Make("Main Camera", new Vector3(0, 1, -7), typeof(Camera), typeof(Tweener));
		cam.tag = "MainCamera";
		Ground(new Vector3(0, -1, 0), new Vector3(60, 1, 2));
		var player = Make("Player", position, typeof(Renderer));
		player.tag = "Player";
		player.AddComponent(typeof(PlatformerController));
		player.AddComponent(typeof(PopController));
		player.AddComponent(typeof(Tweener));
		var anim = (AnimationManager2D)player.AddComponent(typeof(AnimationManager2D));
		anim.animations = new[] { "Idle", "Walk", "Jump", "JumpEnd", "Fall", "Land" }.Select(n => new AnimationData { animName = n }).ToArray();
		return player;
	}
}
