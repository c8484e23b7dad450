/*
 * Spawns random enemy prefabs at this object's position, facing a y angle of 270, until
 * GameManager's shared count EC reaches SelectedEnemyCounter. Spawn waits R seconds, spawns one,
 * increments EC, waits 5 to 7 whole seconds, then starts a fresh copy of itself. Update stops all
 * of this object's coroutines once EC equals the limit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnEnemy : MonoBehaviour {

	[Header("====GameObject====")]
	public GameObject[] Enemy;

	public static int  EnemyCounter = 0;
    public int MinDist;
	public float R;

	// Use this for initialization
	void Start () {

		
		StartCoroutine (Spawn());
			}
	
	// Update is called once per frame
	void Update () {

		if (GameManager.GMInstance.EC == GameManager.GMInstance.SelectedEnemyCounter) {
			StopAllCoroutines ();
		}
	
	}
	IEnumerator Spawn(){
		// The limit is checked before the R-second wait, not after it.
		if (GameManager.GMInstance.EC < GameManager.GMInstance.SelectedEnemyCounter) {
			yield return new WaitForSeconds (R);
    int EnemyNo = Random.Range (0, Enemy.Length);
			GameObject go = Instantiate (Enemy [EnemyNo], transform.position,Quaternion.Euler(0,270,0));
			// Only a non-archer EnemyScript object tagged Enemy takes this spawner's MinDist.
			if (go.GetComponent<EnemyScript>() != null  && !go.GetComponent<EnemyScript> ().isArcher && go.tag == "Enemy")
			{
				go.GetComponent<EnemyScript> ().MinDIst = MinDist;
			}
			GameManager.GMInstance.EC++;
			go.transform.SetParent(transform);
			// The int overload excludes 8, so the pause is 5, 6 or 7 seconds.
			yield return new WaitForSeconds (Random.Range (5, 8));
			StartCoroutine (Spawn ());
		}
	}
	}
