// The start: plays the Unity engine's part for one scene.
using UnityEngine;

// Drives one scene without the engine: sets the difficulty flags from the first argument, builds
// spawn points, a fire point, a spawner, a bullet and a target enemy, sends Start once, then
// Update for eight frames of 0.1 seconds, printing each frame's bullet position, spawn count,
// health, bar width and sound state.
string difficulty = args.Length > 0 ? args[0] : "";
MainMenuScript.easy = difficulty == "easy";
MainMenuScript.medium = difficulty == "medium";
MainMenuScript.hard = difficulty == "hard";

// Fourteen spawn points along z = 30, with x from -7 (i = 0) to 6 (i = 13).
for (int i = 0; i < 14; i++) {
	Make ("SpawnPoints", i - 7, 30);
}
Make ("PlayerFirePoint", 0, 20);
var sound = Make ("BulletImpact", 0, 0).AddComponent<AudioSource> ();
var spawner = new GameObject ().AddComponent<SpawnEnemies> ();
spawner.enemy1 = Make ("Enemy", 0, 0);
spawner.enemy2 = Make ("Enemy", 0, 0);
spawner.timer = 0.25f;
var bullet = new GameObject ().AddComponent<BulletScript> ();
bullet.bulletspeed = 40;
bullet.bulletRange = 2;
bullet.bulletImpact = new GameObject ();
var enemy = Make ("Enemy", 0, 10).AddComponent<EnemyScript> ();
enemy.healthbar = new GameObject ();

// Iterates a copy, since Start or Update may add objects to the scene list or remove them from it.
foreach (var o in GameObject.scene.ToArray ()) {
	o.SendMessage ("Start");
}
Time.deltaTime = 0.1f;
for (int frame = 1; frame <= 8; frame++) {
	foreach (var o in GameObject.scene.ToArray ()) {
		o.SendMessage ("Update");
	}
	// As the physics would, the bullet hits the enemy once it reaches it.
	var p = bullet.transform.position;
	// The check skips a bullet already destroyed in an earlier frame.
	if (GameObject.scene.Contains (bullet.gameObject) && p.z >= enemy.transform.position.z) {
		bullet.OnCollisionEnter (new Collision { gameObject = enemy.gameObject, contacts = new[] { new ContactPoint { point = p } } });
	}
	string at = GameObject.scene.Contains (bullet.gameObject) ? $"at ({p.x}, {p.y}, {p.z})" : "gone";
	// Less the two prefabs and the enemy that the bullet flies at.
	int spawned = GameObject.FindGameObjectsWithTag ("Enemy").Length - 3;
	System.Console.WriteLine ($"frame {frame}: bullet {at}, spawned {spawned}, health {enemy.health}, bar {enemy.healthbar.transform.localScale.x}, sound played {sound.isPlaying}");
}

GameObject Make (string tag, float x, float z) {
	var o = new GameObject ();
	o.tag = tag;
	o.transform.position = new Vector3 (x, 0, z);
	return o;
}
