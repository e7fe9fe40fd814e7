/*
 * Drives BulletScript and SpawnEnemies through the stub scene, calling Start and Update by name as
 * the engine would. Each test's constructor empties the shared scene and fixes every frame at 0.1
 * seconds, so positions and timers come out exact. Helpers place tagged objects and set the static
 * difficulty flags before the scripts read them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the scene and the flags, so they must not run in parallel.
public class ScriptTests {
	AudioSource sound;
	BulletScript bullet;

	public ScriptTests () {
		GameObject.scene.Clear ();
		Time.deltaTime = 0.1f;
	}

	static GameObject Make (string tag, float x, float z) {
		var o = new GameObject ();
		o.tag = tag;
		o.transform.position = new Vector3 (x, 0, z);
		return o;
	}

	static void Play (string difficulty) {
		MainMenuScript.easy = difficulty == "easy";
		MainMenuScript.medium = difficulty == "medium";
		MainMenuScript.hard = difficulty == "hard";
	}

	[Fact]
	public void BulletFacesFirePointFliesAndExpires () {
		// The fire point lies 5 from the origin, so the facing is (0.6, 0, 0.8); one step of 40 ×
		// 0.1 = 4 lands at (2.4, 0, 3.2).
		Make ("PlayerFirePoint", 3, 4);
		bullet = new GameObject ().AddComponent<BulletScript> ();
		bullet.bulletspeed = 40;
		bullet.bulletRange = 0.35f;
		var go = bullet.gameObject;
		go.SendMessage ("Start");
		go.SendMessage ("Update");
		Assert.Equal (2.4f, bullet.transform.position.x, 3);
		Assert.Equal (3.2f, bullet.transform.position.z, 3);
		// Three frames make 0.3, under the 0.35 range; the fourth makes 0.4 and passes it, so the
		// bullet leaves the scene.
		go.SendMessage ("Update");
		go.SendMessage ("Update");
		Assert.Contains (go, GameObject.scene);
		go.SendMessage ("Update");
		Assert.DoesNotContain (go, GameObject.scene);
	}

	/// <summary>
	/// Builds a fire point, the tagged sound, an impact prefab at z 0 and a target at z 5 with the
	/// given bar width, then calls OnCollisionEnter directly with one contact at z 4.
	/// </summary>
	EnemyScript Hit (string tag, float bar) {
		Make ("PlayerFirePoint", 0, 10);
		sound = Make ("BulletImpact", 0, 0).AddComponent<AudioSource> ();
		bullet = new GameObject ().AddComponent<BulletScript> ();
		bullet.bulletImpact = Make ("Impact", 0, 0);
		var enemy = Make (tag, 0, 5).AddComponent<EnemyScript> ();
		enemy.healthbar = new GameObject ();
		enemy.healthbar.transform.localScale = new Vector3 (bar, 1, 1);
		bullet.gameObject.SendMessage ("Start");
		bullet.OnCollisionEnter (new Collision { gameObject = enemy.gameObject, contacts = new[] { new ContactPoint { point = new Vector3 (0, 0, 4) } } });
		return enemy;
	}

	[Theory]
	[InlineData ("easy", 75, 0.75f)]
	[InlineData ("medium", 75, 0.75f)]
	[InlineData ("hard", 80, 0.8f)]
	public void BulletHitLeavesImpactAndSoundAndHurtsEnemyByDifficulty (string difficulty, float health, float bar) {
		Play (difficulty);
		var enemy = Hit ("Enemy", 1);
		// Index 1 skips the prefab, which joined the scene first; the copy stands at the contact's
		// z.
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Impact")[1].transform.position.z);
		Assert.DoesNotContain (bullet.gameObject, GameObject.scene);
		Assert.True (sound.isPlaying);
		// Easy and medium take 25 off 100, hard 20; with a full bar, the x scale ends at health /
		// 100.
		Assert.Equal (health, enemy.health);
		Assert.Equal (bar, enemy.healthbar.transform.localScale.x, 3);
	}

	/// <summary>
	/// A wall keeps full health and bar; an enemy on hard still loses 20, but a bar already at 0
	/// stays 0.
	/// </summary>
	[Theory]
	[InlineData ("Wall", 1, 100)]
	[InlineData ("Enemy", 0, 80)]
	public void HitSparesNonEnemyAndBarAtZero (string tag, float bar, float health) {
		Play ("hard");
		var target = Hit (tag, bar);
		Assert.Equal (health, target.health);
		Assert.Equal (bar, target.healthbar.transform.localScale.x);
	}

	// Counts the copies: the prefabs stand at x 0, the spawn points at x 1 to 14.
	static int Spawned (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Count (o => o.transform.position.x >= 1);
	}

	[Theory]
	[InlineData ("easy", 0)]
	[InlineData ("medium", 1)]
	[InlineData ("hard", 2)]
	public void WaveByDifficultyAtStartAndEachTimeTheTimerRunsOut (string difficulty, int twos) {
		Play (difficulty);
		for (int i = 1; i <= 14; i++) {
			Make ("SpawnPoints", i, 0);
		}
		var spawner = new GameObject ().AddComponent<SpawnEnemies> ();
		spawner.enemy1 = Make ("Enemy1", 0, 0);
		spawner.enemy2 = Make ("Enemy2", 0, 0);
		spawner.timer = 0.25f;
		var go = spawner.gameObject;
		go.SendMessage ("Start");
		Assert.Equal (1, Spawned ("Enemy1"));
		Assert.Equal (twos, Spawned ("Enemy2"));
		// Two frames make 0.2, short of the 0.25 timer, so no new wave comes yet; the third
		// reaches 0.3 and brings one.
		go.SendMessage ("Update");
		go.SendMessage ("Update");
		Assert.Equal (1, Spawned ("Enemy1"));
		go.SendMessage ("Update");
		Assert.Equal (2, Spawned ("Enemy1"));
		Assert.Equal (2 * twos, Spawned ("Enemy2"));
		Assert.Equal (0.25f, spawner.timer);
	}
}
