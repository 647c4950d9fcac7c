/*
 * Keeps gems, blocks and their positions in parallel arrays that share one index. MoveBlock shifts
 * block[i] to blockMovedPos[i], and OnPlayerKilled reactivates every gem and puts each block back
 * at blockPos[i].
 */
using UnityEngine;

public class GemManager : MonoBehaviour {
	bool[] isMoved;
	public GameObject[] gems;
	public GameObject[] block;
	public GameObject[] blockPos;
	public GameObject[] blockMovedPos;

	public void MoveBlock(int gem){
		block[gem].transform.position = blockMovedPos[gem].transform.position;
		// isMoved is created on the first move and sized to block.
		if(isMoved == null)
			isMoved = new bool[block.Length];
		isMoved[gem] = true;
	}

	public void OnPlayerKilled(){
		//re-enable all gems and return every block to its starting position
		for(int i = 0; i < gems.Length; i++){
			// The loop is bounded by gems.Length, so block and blockPos need at least that many
			// entries.
			gems[i].SetActive(true);
			block[i].transform.position = blockPos[i].transform.position;
		}
	}
}
