/*
 * Spawns enemy waves for a kill-zombies mission, picking one of three prefab sets by mission
 * number. Each physics step reloads the Enemy-tagged objects, and each frame Update compares that
 * count against latched flags to start either the timed Spawn coroutine or Spawn2's instant burst.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class spawnenemyMissions : MonoBehaviour
{
	public int KillZombiesMissionNumber;

	public int dificuldade;

	public int GameMode;

	public Transform[] spawnPoints;

	public GameObject[] enemyPrefabs;

	public GameObject[] enemyPrefabs2;

	public GameObject[] enemyPrefabs3;

	public int amountEnemies;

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

	public spawnenemyMissions()
	{
		amountEnemies = 20;
	}

	public virtual void Start()
	{
		// Mission 3 gives tier 1, 7 gives tier 2 and 12 gives tier 3; the tier picks Spawn's
		// prefab array.
		if (KillZombiesMissionNumber <= 5)
		{
			dificuldade = 1;
		}
		if (KillZombiesMissionNumber > 5 && KillZombiesMissionNumber <= 10)
		{
			dificuldade = 2;
		}
		if (KillZombiesMissionNumber > 10)
		{
			dificuldade = 3;
		}
	}

	public virtual void Awake()
	{
		// The array must already hold at least eight entries, filled from scene objects
		// SpawnPoint0 to SpawnPoint7.
		for (int i = 0; i < 8; i++)
		{
			spawnPoints[i] = GameObject.Find(RuntimeServices.op_Addition("SpawnPoint", i)).transform;
		}
	}

	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
	}

	public virtual void Update()
	{
		// Spawnbool is only set while enemies exist and stays set across frames, so a wave starts
		// once the count later drops to zero.
		int index = 0;
		while (index < enemies.Length)
		{
			ac = index + 1;
			if (index == 0)
			{
				Spawnbool = true;
			}
			index++;
			continue;
		}
		if (Spawnbool == true)
		{
			// After the loop, index equals the enemy count, so an empty field is needed; emSpawn
			// blocks overlapping waves.
			if (index == 0 && !emSpawn)
			{
				StartCoroutine_Auto(Spawn());
				Spawnbool = false;
				Debug.Log("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
			}
		}
		// Spawnbool2 latches while more than aai enemies exist; Spawn2 fires once the count
		// reaches exactly aai.
		int index2 = 0;
		while (index2 < enemies.Length)
		{
			ac2 = index2 + 1;
			if (index2 == aai)
			{
				Spawnbool2 = true;
			}
			index2++;
			continue;
		}
		if (Spawnbool2 == true)
		{
			if (index2 == aai)
			{
				Spawn2();
				Spawnbool2 = false;
				Debug.Log("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
			}
		}
	}

	public virtual System.Collections.IEnumerator Spawn()
	{
		Debug.Log("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
		Spawnbool = false;
		emSpawn = true;
		if (dificuldade == 1)
		{
			for (int i = 0; i < amountEnemies; i++)
			{
				// Each enemy waits a random delay between yieldTimeMin and yieldTimeMax, then
				// appears at a random spawn point with Mira's rotation.
				yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
				GameObject enemyPrefab = enemyPrefabs[UnityEngine.Random.Range(0, Extensions.get_length(enemyPrefabs))];
				Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, Extensions.get_length(spawnPoints))];
				Instantiate(enemyPrefab, spawnPoint.position, this.Mira.rotation);
			}
		}
		if (dificuldade == 2)
		{
			for (int j = 0; j < amountEnemies; j++)
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
				GameObject enemyPrefab = enemyPrefabs2[UnityEngine.Random.Range(0, Extensions.get_length(enemyPrefabs2))];
				Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, Extensions.get_length(spawnPoints))];
				Instantiate(enemyPrefab, spawnPoint.position, this.Mira.rotation);
			}
		}
		if (dificuldade == 3)
		{
			for (int k = 0; k < amountEnemies; k++)
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
				GameObject enemyPrefab = enemyPrefabs3[UnityEngine.Random.Range(0, Extensions.get_length(enemyPrefabs3))];
				Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, Extensions.get_length(spawnPoints))];
				Instantiate(enemyPrefab, spawnPoint.position, this.Mira.rotation);
			}
		}
		// A difficulty outside 1 to 3 spawns nothing.
		emSpawn = false;
	}

	public virtual void Spawn2()
	{
		Debug.Log("AA12");
		Spawnbool = false;
		// For example, amountEnemies 20 and aai 5 spawn 15 at once; zero or less spawns none.
		int num = amountEnemies - aai;
		while (num > 0)
		{
			GameObject enemyPrefab = enemyPrefabs[UnityEngine.Random.Range(0, Extensions.get_length(enemyPrefabs))];
			Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, Extensions.get_length(spawnPoints))];
			Instantiate(enemyPrefab, spawnPoint.position, this.Mira.rotation);
			Debug.Log("AA1");
			num--;
			continue;
		}
	}

	public virtual void Main()
	{
	}
}
