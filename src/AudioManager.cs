/*
 * Holds the game's sound clips and plays each as a one-shot on this object's own AudioSource, so
 * effects can overlap, while background music runs on the separate musicPlayer started in Start.
 * Norris calls these methods for jumps, shots, grenades, damage and gold pickups.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource musicPlayer;
	public bool audioEnabled;

	public AudioClip aJump;
	public AudioClip aFire;
	public AudioClip aFire2;
	public AudioClip aBomb1;
	public AudioClip aReload;
	public AudioClip aDamaged;
	public AudioClip aMoney;

	// Use this for initialization
	void Start () {
		musicPlayer.Play();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SoundFire()
	{
		audio.PlayOneShot(aFire);
	}
	public void SoundFire2()
	{
		audio.PlayOneShot(aFire2);
	}
	public void SoundJump()
	{
		audio.PlayOneShot(aJump);
	}

	public void SoundGoldPickup()
	{
		audio.PlayOneShot(aMoney);
	}
	public void SoundDamaged()
	{
		audio.PlayOneShot(aDamaged);
	}
	public void SoundBomb1()
	{
		audio.PlayOneShot(aBomb1);
	}
	public void SoundBomb2()
	{
		audio.PlayOneShot(aBomb1);
	}

	public void SoundReload()
	{
		audio.PlayOneShot(aReload);
	}
}
