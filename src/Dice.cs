using UnityEngine;

/// <summary>
/// Throws a die of the kind name: a clone of the scene's die object of that name.
/// </summary>
static class Dice {
	internal static RollingDie Roll(string name, string mat, Vector3 spawnPoint, Vector3 force){
		GameObject die = Object.Instantiate (GameObject.Find (name), spawnPoint, Random.rotation);
		die.GetComponent<Rigidbody> ().AddForce (force);
		return new RollingDie (die, name, mat, spawnPoint, force);
	}
}
