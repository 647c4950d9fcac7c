/*
 * Returns each enemy to the same-index entry of enemiesStartingPosition, with count walking the
 * arrays and reset to 0 afterwards.
 */
using UnityEngine;

public class MoveEnemiesOnDeath : MonoBehaviour {

	public GameObject[] enemies;
	public GameObject[] enemiesStartingPosition;
	int count;

	public void MoveEnemies()
	{
		foreach(GameObject enemy in enemies)
		{
			enemy.transform.position = enemiesStartingPosition[count].transform.position;
			count++;
		}
		count = 0;
	}
}
