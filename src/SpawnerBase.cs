using UnityEngine;

public class SpawnerBase : MonoBehaviour
{
	public GameObject prefabSpawnable;
	public Transform[] spawnPoints;

	//SPAWN OFFSET
	public bool bEnableOffset = false;
	public bool bEnablefixedSpawnPoint = true;
	public Vector2 spawnOffset = new Vector2(1, 10);

	//SPAWN TIME
	public float initialSpawnTime = 3;
	public bool bEnableRandomizeSpawnTime = false;
	public Vector2 spawnTimeRange = new Vector2(1, 3);
	// Use this for initialization
	void Start()
	{
		// Spawns first after initialSpawnTime seconds and then repeats at that interval.
		InvokeRepeating("Spawn", initialSpawnTime, initialSpawnTime);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void Spawn()
	{
		int index = Random.Range(0, spawnPoints.Length);


		if (prefabSpawnable != null)
		{
			// Random.Range with ints excludes the upper bound, so the default (1, 10) gives
			// offsets from 1 to 9. The offset is added only when bEnableOffset is set.
			int xOffset = bEnableOffset ? Random.Range((int)spawnOffset.x, (int)spawnOffset.y) : 0;
			int zOffset = bEnableOffset ? Random.Range((int)spawnOffset.x, (int)spawnOffset.y) : 0;

			Instantiate(prefabSpawnable, spawnPoints[index].position + new Vector3(xOffset, 0, zOffset), spawnPoints[index].rotation);
		}
		else
			Debug.Log("Please set a Prefab at this " + this.ToString() + " spawner...");

		if (bEnableRandomizeSpawnTime)
		{
			// Replaces the repeating schedule with a new random interval; with the default (1, 3)
			// this is 1 or 2 seconds.
			CancelInvoke();
			float nextInitalSpawnTime = Random.Range((int)spawnTimeRange.x, (int)spawnTimeRange.y);
			InvokeRepeating("Spawn", nextInitalSpawnTime, nextInitalSpawnTime);
		}
	}
}
