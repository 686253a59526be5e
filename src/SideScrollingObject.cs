using UnityEngine;

public class SideScrollingObject : MonoBehaviour
{
    public float speed = 7.5f;
    public float limitSwitchPosition = -16.0f;
    
    // Start is called before the first frame update
    void Start()
    {
       
    }
    // Update is called once per frame
    void Update()
    {
        CheckParallaxPosition(); 
    }
        void CheckParallaxPosition()
    {
        // Once the object is past the limit, it jumps to the parent's third placeholder. The
        // parent must carry BackgroundSideScrolling with at least three positions.
        if (transform.position.x < limitSwitchPosition)
        {
            Debug.Log("Switch");
            transform.position = transform.parent.GetComponent<BackgroundSideScrolling>().placeHolderPosition[2];
        }
    }
}
