/*
 * Keeps enemies coming. Awake gathers eight spawn points and FixedUpdate refreshes the objects
 * tagged "Enemy". Update starts a timed wave once none remain, or an instant top-up when the count
 * drops to aai.
 */
using UnityEngine;
using System.Collections;

 

public class spawnenemy : MonoBehaviour {


	public int GameMode;
	public Transform[] spawnPoints;
	public GameObject[] enemyPrefabs;
	public GameObject[] enemyPrefabs2;
	 
	public int amountEnemies = 20;

	public float yieldTimeMin;
	public float yieldTimeMax;
  
	public int inimigosmortos;

	public Transform Mira;
	public GameObject[] enemies;
	public int ac;
	public int ac2;
	public int aai;
	
	public bool Spawnbool;
	public bool Spawnbool2;
	bool emSpawn;
	
	  

	
	public void Start () {		
	
	}
	 
	public void Awake(){
		// spawnPoints must hold at least 8 entries, and SpawnPoint0 to SpawnPoint7 must exist in
		// the scene.
		for(int i = 0 ; i <= 7; i++)
		spawnPoints[i] = GameObject.Find("SpawnPoint" + i).transform;
	}

	 
	 
	public void FixedUpdate () {
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
 
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
	}
	 
	 
	public void Update () {
		
		int i = 0;
		for (; i < enemies.Length; i+=1) {
		ac = i + 1; 
		if (i == 0)
		Spawnbool = true;	 
		}
		
		// i equals enemies.Length here. emSpawn blocks a new wave while an earlier Spawn coroutine
		// is still placing enemies.
		if (Spawnbool == true && i == 0 && !emSpawn) {
		StartCoroutine(Spawn());
		Spawnbool = false;
		print("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
		}
	 
		
		
		
		int a = 0;
		for (; a < enemies.Length; a+=1) {
		ac2 = a + 1; 
		if (a ==  aai)
		Spawnbool2 = true;
		}
	 
		if (Spawnbool2 == true && a == aai) {
		Spawn2();
		Spawnbool2 = false;
		print("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
		}	
	}
	
	
		

	 
 
	 
	public IEnumerator Spawn() {
		Spawnbool = false;
		// emSpawn stays true until after the final wait, so Update starts no overlapping wave.
		emSpawn = true;
		for (int i = 0; i < amountEnemies ; i += 1) {
	 
		GameObject enemyPrefab = enemyPrefabs[ Random.Range(0,enemyPrefabs.Length) ];
		Transform spawnPoint = spawnPoints[  Random.Range(0,spawnPoints.Length)  ];

		Instantiate (enemyPrefab, spawnPoint.position,Mira.rotation); 
	 
		yield return new WaitForSeconds(  Random.Range ( yieldTimeMin , yieldTimeMax  )  );
		}
		emSpawn = false;
		 
	}
	 
	 
	 public void Spawn2() {

		print("AA12");
		Spawnbool = false;
		// Places amountEnemies - aai enemies at once with no delay, and none when aai is at least
		// amountEnemies.
		for (int i = 0; i < amountEnemies - aai ; i += 1) {
	 
		GameObject enemyPrefab = enemyPrefabs[ Random.Range(0,enemyPrefabs.Length) ];
		Transform spawnPoint = spawnPoints[  Random.Range(0,spawnPoints.Length)  ];

		Instantiate (enemyPrefab, spawnPoint.position,Mira.rotation); 
		print("AA1");
	 
		}
	}

 
	
}
