/*
 * Holds an enemy's health, starting at 100, and its health bar object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public float health = 100;
	public GameObject healthbar;
}
