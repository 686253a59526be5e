/*
 * Removes the explosion object when its Destroy method is called.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	void Destroy ()
	{
		Destroy (gameObject);
	}
	
}
