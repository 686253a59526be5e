using UnityEngine;

public class ChunkGenerator : MonoBehaviour {

	// Singleton
	public static ChunkGenerator instance;

	//The next chunk to spawn
	public GameObject chunk;

	public GameObject[] Set1;
	public GameObject[] Set2;
	public GameObject[] Set3;


	//To show in Level Editor 
	public int indexchunks;
	public int CountChunks = 0;
	//The position of the latest chunk
	[HideInInspector]
	public Vector3 lastChunkPlatformPosition;

	//The position of the offset when generate new chunk
	[HideInInspector]
	public Vector3 offsetNewPlatformChunk;

	//The position of the offset when generate new cloud
	[HideInInspector]
	public Vector3 offsetNewClouds;

	public Enemy enemy;

	void Awake(){
		//Sets the singleton
		instance = this;
		// Sets offset of new platform.
		offsetNewPlatformChunk = new Vector3(30.0f, 0, 0);
	}

	public void GenerateNewChunk(){

		//Sets the latest chunk
		lastChunkPlatformPosition = MovableWorld.instance.transform.GetChild (MovableWorld.instance.transform.childCount - 1).transform.position;

		
		// Chunks 0-7 come from Set1, 8-15 from Set2, and 16 onward from Set3; each set must be
		// non-empty when its turn comes.
		if (CountChunks < 8) {
			indexchunks = Random.Range(0,Set1.Length);	
			chunk = Set1[indexchunks];
		} else if(CountChunks < 16) {
			indexchunks = Random.Range(0,Set2.Length);	
			chunk = Set2[indexchunks];
		} else  {
			indexchunks = Random.Range(0,Set3.Length);	
			chunk = Set3[indexchunks];
			// The reset comes before the increment below, so after chunk 22 the counter is 1 and
			// the cycle goes back to Set1 for seven chunks.
			if(CountChunks == 22)
			{
				CountChunks = 0;
			}
		}


		CountChunks ++;

		//Generates the new chunk in the latest chunk position + the offset
		GameObject _newChunk = Instantiate (chunk, (lastChunkPlatformPosition + offsetNewPlatformChunk), Quaternion.identity) as GameObject;
		_newChunk.transform.parent = MovableWorld.instance.transform;

		
		GameLevelManager.instance.chunkCountLevel ++;
		// Enemies appear only from the fifth chunk onward.
		if (GameLevelManager.instance.chunkCountLevel > 4) {
			// Each spawn is a clone of the prefab, one level above the spawn before it: every chunk
			// from the fifth holds one.
			Enemy _newEnemy = Instantiate (enemy, _newChunk.GetComponent<Chunk>().enemyPlaceHolder.transform.position, Quaternion.identity) as Enemy;
			_newEnemy.gameObject.tag = "Enemy";
			_newEnemy.transform.parent = MovableWorld.instance.otherObjects.transform;
			_newEnemy.rigidbody2D.isKinematic = false;
			_newEnemy.enemyLevel += GameLevelManager.instance.chunkCountLevel - 4;
		}
		// The delay gives the player time to leave the old chunk before it is removed.
		Invoke ("DelOld", 3f);
	}

	void DelOld()
	{
		WorldEraser.instance.DeleteOldChunk ();
	}


}
