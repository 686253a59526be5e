using UnityEngine;

public class Chunk : MonoBehaviour {

	public int chunkTouchCount;
	public GameObject enemyPlaceHolder;
	

	// Use this for initialization
	void Start () {
		// Every chunk prefab needs a child named "Clouds" or this lookup throws.
		int countClouds = this.transform.FindChild ("Clouds").childCount;
		MakeParallaxObject("Clouds", countClouds);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void MakeParallaxObject(string nameObject, int countObj)
	{
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player") {
			chunkTouchCount ++;
			// Run the Random Chunk generator
			if(chunkTouchCount == 1)
			{
				ChunkGenerator.instance.GenerateNewChunk();
			}
		}
	}




	public void DestroyChildren()
	{
	}
	




}
