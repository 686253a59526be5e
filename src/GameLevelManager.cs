/*
 * Singleton holding chunkCountLevel, which ChunkGenerator raises per chunk and uses to set enemy
 * levels, and a table of chunk prefabs.
 */
using UnityEngine;

public class GameLevelManager : MonoBehaviour {

	public static GameLevelManager instance;
	public GameObject[] levelChunks;
	public int chunkCountLevel;

	void Awake()
	{
		instance = this;
	}

	public void UpdateChunk(int idChunk)
	{
		ChunkGenerator.instance.chunk = levelChunks [idChunk];
	}

}
