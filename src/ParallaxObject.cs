using UnityEngine;

public class ParallaxObject : MonoBehaviour {

	public float speed = 0.5f;
	public bool repeat;
	public GameObject guide;
	public int countRepeatPeriod = 5;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Jumps to the guide when the chunk count matches, then triples the target count: 5, 15,
		// 45.
		if (GameLevelManager.instance.chunkCountLevel == countRepeatPeriod && repeat) {
			transform.position = guide.transform.position;
			countRepeatPeriod *= 3;
		}
	}
}
