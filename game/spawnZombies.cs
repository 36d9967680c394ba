/*
 * Spawns nbr2Spawn random prefabs from zombieList once, on the first trigger entry or the first
 * terminal activation, whichever comes first.
 */
using UnityEngine;

[System.Serializable]
public class spawnZombies : MonoBehaviour
{
	public GameObject[] zombieList;
	public GameObject wp;
	public Transform spawnPos;
	public int nbr2Spawn = 1;
	public bool alreayTriggered = false;

	public void Start()
	{
	}

	public void SpawnZombax(int nbr, Vector3 startPos)
	{
		Vector3 travellingVector = startPos;
		
		for (int i = 0; i < nbr; i++)
		{
			Instantiate(zombieList[Random.Range(0,zombieList.Length)],travellingVector,transform.rotation);
			
			// Integer Random.Range excludes its max, so each step adds 2 to 4 on x and z. From
			// (0,0,0), a step of 3 and 2 puts the next spawn at (3,0,2).
			travellingVector.x += Random.Range(2,5);
			travellingVector.z += Random.Range(2,5);
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Any collider triggers the spawn, not only the player.
		if (alreayTriggered == false)
		{
			SpawnZombax(nbr2Spawn,spawnPos.position);
			alreayTriggered = true;
		}
	}

	public void activateFromTerminal()
	{
		if (alreayTriggered == false)
		{	
			SpawnZombax(nbr2Spawn,spawnPos.position);
			alreayTriggered = true;
		}
	}
}
