/*
 * Removes the oldest world chunk: the first child of the MovableWorld singleton has its children
 * cleared through Chunk.DestroyChildren, and is then destroyed itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldEraser : MonoBehaviour

{
    public static WorldEraser instance;

    public bool canDelete = false;

    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()

    {

    }

    public void DeleteOldChunk() 
    {
        MovableWorld.instance.transform.GetChild(0).GetComponent<Chunk>().DestroyChildren();
        Destroy(MovableWorld.instance.transform.GetChild(0).gameObject);
    }
}
