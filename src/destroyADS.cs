using UnityEngine;

public class destroyADS : MonoBehaviour
{
	public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    	// Counts seconds of scaled time. The object is removed once the total passes 20.
    	time = time + 1 * Time.deltaTime;
        if (time > 20)
        {
    		Destroy(gameObject);
    	}
    	
    }
}
