/*
 * Plays character, enemy and camera clips from the numeric keypad. Each key plays a character
 * clip, and keys 1 to 4 also spawn effects, play the enemy's beattack clip and play camera_test on
 * this object. Update starts the Anim coroutine every frame. Each run first restarts idle on any
 * character that has stopped, then checks the keys pressed that frame. Delays come from time1,
 * time2 and time4, and effects from effect1 to effect5.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimation : MonoBehaviour {
	
	
	public GameObject character;
	public GameObject enmy;
	public AnimationClip Anim1;
	public AnimationClip Anim2;
	public AnimationClip Anim3;
	public AnimationClip Anim4;
	public AnimationClip Anim5;
	public AnimationClip Anim6;
	public AnimationClip Anim7;
	public AnimationClip Anim8;
	public AnimationClip Anim9;
	
	public GameObject effect1;
	public GameObject effect2;
	public GameObject effect3;
	public GameObject effect4;
	public GameObject effect5;
	public GameObject effect6;
	public GameObject effect7;
	public GameObject effect8;
	public GameObject effect9;

	public float time1;
	public float time2;
	public float time3;
	public float time4;
	public float time5;
	public float time6;
	public float time7;
	public float time8;
	public float time9;
	
	
	// Use this for initialization
	void Start () {
	
				
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		// A fresh coroutine starts each frame, so its key checks see that frame's presses, and its
		// waits delay only that coroutine's remaining steps.
		StartCoroutine(Anim());
		
				
	}
	
	IEnumerator Anim()
	{
		// Falls back to the idle clip whenever nothing is playing, so both characters return to
		// idle after any attack clip ends.
		if(!character.animation.isPlaying)
			character.animation.Play("idle");
		if(!enmy.animation.isPlaying)
			enmy.animation.Play("idle");
		if(Input.GetKeyDown(KeyCode.Keypad1))
		{
			character.animation.Play(Anim1.name);
			yield return new WaitForSeconds(time1);
			Instantiate(effect1);
			enmy.animation.Play("beattack");
			animation.Play("camera_test");
			Instantiate(effect2);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad2))
		{
			character.animation.Play(Anim2.name);
			yield return new WaitForSeconds(time2);
			Instantiate(effect3);
			enmy.animation.Play("beattack");
			animation.Play("camera_test");
			Instantiate(effect2);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad3))
		{
			character.animation.Play(Anim3.name);
			Instantiate(effect5);
			// Key 3 plays the enemy hit at double speed and restarts it four times with the camera
			// clip and effect2, 0.3 and then 0.2 seconds apart; the speed goes back to 1 before
			// the fourth hit.
			enmy.animation["beattack"].speed = 2.0f;
			yield return new WaitForSeconds(0.3f);
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			animation.Stop();
			animation.Play("camera_test");
			Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			animation.Stop();
			animation.Play("camera_test");
			Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			animation.Stop();
			animation.Play("camera_test");
			Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation["beattack"].speed = 1.0f;
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			animation.Stop();
			animation.Play("camera_test");
			Instantiate(effect2);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad4))
		{
			character.animation.Stop();
			character.animation.Play(Anim4.name);
			Instantiate(effect4);
			yield return new WaitForSeconds(time4);
			enmy.animation.Play("beattack");
			animation.Play("camera_test");
			Instantiate(effect2);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad5))
		{
			character.animation.Play(Anim5.name);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad6))
		{
			character.animation.Play(Anim6.name);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad7))
		{
			character.animation.Play(Anim7.name);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad8))
		{
			character.animation.Play(Anim8.name);
		}
		
		if(Input.GetKeyDown(KeyCode.Keypad9))
		{
			character.animation.Play(Anim9.name);
		}
		
		
		
	}
	
}
