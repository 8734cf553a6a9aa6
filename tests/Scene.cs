using System;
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
}
