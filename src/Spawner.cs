/*
 * Keeps up to spawns.Length copies of thingToSpawn alive, spawning at most one per spawnTime
 * seconds into the first empty slot. Each copy gets a SpawnTracker that holds this spawner and the
 * slot index, which SpawnDied uses to free the slot.
 */
using System;
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public Transform thingToSpawn;
	public float spawnTime = 5.0f;
	public bool on = true;
	public int totalSpawns = -1;
	
	public Transform[] spawns = new Transform[1];
	
	private float lastSpawnTime = 0;
	private bool spawning = true;
	private int currSpawns = 0;
	
	// Update is called once per frame
	public void Update () {
		if (!on)
			return;
			
		if (spawning && totalSpawns != 0 && Time.time > lastSpawnTime + spawnTime) {
			DoSpawn();
		}
	}
	
	public void DoSpawn () {
		
		lastSpawnTime = Time.time;
		
		var i = 0;
		var spawned = false;
		
		// The loop fills at most one empty slot per call and skips slots that are occupied.
		for ( ; !spawned && i < spawns.Length; i++) {
			if (!spawns[i]) {
				if (!thingToSpawn) throw new Exception("Error: Spawner requires non-null thingToSpawn! @ " + this.name);
				spawns[i] = (Transform)Instantiate(thingToSpawn, transform.position, transform.rotation);
				var tracker = (SpawnTracker)spawns[i].gameObject.AddComponent(typeof(SpawnTracker));
				tracker.spawner = (Spawner)gameObject.GetComponent(typeof(Spawner));
				tracker.index = i;
				
				spawned = true;
				
				// Negative limits are never decremented, so -1 never reaches 0 and means no limit.
				if (totalSpawns > 0)
					totalSpawns--;
				
				currSpawns++;
				
				// Once every slot is full, spawning pauses until SpawnDied frees one.
				if (currSpawns == spawns.Length)
					spawning = false;
			}
		}
	}
	
	public void SpawnDied (int index) {
		
		currSpawns--;
		spawns[index] = null;
		
		// The timer restarts here, so a death at t=12 with a spawnTime of 5 gives a replacement
		// only after t=17.
		if (!spawning) {
			lastSpawnTime = Time.time;
			spawning = true;
		}
	}
	
	public void Activate () {
		on = true;
		lastSpawnTime = Time.time;
	}
	
	public void Deactivate () {
		on = false;
	}
	
	public void OnDrawGizmos () {
		Gizmos.DrawIcon(transform.position, "Enemy Spawn.tiff");
	}
}
