/*
 * Wraps a spawned die object together with the arguments used to spawn it, forwarding rolling and
 * value to its Die component; ReRoll destroys the object and calls Dice.Roll with the stored
 * arguments, unless name is empty.
 */
using UnityEngine;

class RollingDie{
	public GameObject gameObject;
	public Die die;
	public string name = string.Empty;
	public string mat;
	public Vector3 spawnPoint;
	public Vector3 force;
	
	public RollingDie(GameObject gameObject, string name, string mat, Vector3 spawnPoint, Vector3 force){
		this.gameObject = gameObject;
		this.name = name;
		this.mat = mat;
		this.spawnPoint = spawnPoint;
		this.force = force;
		this.die = gameObject.GetComponent(typeof(Die)) as Die;
	}
	public bool rolling{
		get{
			return die.rolling;
		}
	}
	public int value{
		get{
			return die.value;
		}
	}
	public void ReRoll(){
		if(name != string.Empty){
			Object.Destroy(gameObject);
			Dice.Roll (name,mat,spawnPoint,force);
		}
	}
}
