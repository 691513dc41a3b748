/*
 * Runs a truck-and-sheep opening scene. Start plays the truck and sheep sounds, drives the truck
 * in, and resets six GameManager counters. When the 4 s truck move completes, stoptyre stops the
 * truck sound, pauses the "1" tweens and enables the door button; the finger hint appears at that
 * same 4 s mark. opendoor swings the door and removes its button, swaps the finger hint for
 * finger1, and on completion adds a Drag component to each of the six lambs.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class SceneOne : MonoBehaviour
{
	void Start () 
	{

		GameObject.Find("door").GetComponent<tk2dButton>().enabled = false; 
		GameObject.Find ("truck_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("sheep_sound").GetComponent<AudioSource> ().Play (); 
		// OnComplete follows the easing call in the chain here, but it is still attached to the
		// same tween.
		GameObject.Find ("truck").transform.DOMoveX (-2.512614f, 4f, false).OnComplete(()=>stoptyre()).SetEase(Ease.Linear); 
		GameObject.Find ("finger").transform.DOScale (new Vector2 (.4f, .4f), 0.3f).SetDelay(4f); 

		GameManager.Instance.i1 = 0;
		GameManager.Instance.i2 = 0; 
		GameManager.Instance.i3 = 0;
		GameManager.Instance.i4 = 0; 
		GameManager.Instance.i5 = 0;
		GameManager.Instance.i6 = 0; 
	}

	void stoptyre()
	{
		GameObject.Find ("truck_sound").GetComponent<AudioSource> ().Stop ();
		DOTween.Pause ("1");

		GameObject.Find("door").GetComponent<tk2dButton>().enabled = true; 

	} 
	/// <summary>
	/// Public so other components can call it. Both sounds stop 2 s after the call.
	/// </summary>
	public void sheepsoundstop()
	{
		StartCoroutine ("sheepsoundstopcor");
	}
	IEnumerator sheepsoundstopcor()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("sheep_sound").GetComponent<AudioSource> ().Stop (); 
		GameObject.Find ("truck_sound").GetComponent<AudioSource> ().Stop ();




	}
	void opendoor()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// WorldAxisAdd adds -112.21 degrees about X to the door's current rotation instead of
		// setting an absolute angle. The lambs become draggable only after the 2 s swing.
		GameObject.Find ("door").transform.DORotate (new Vector3 (-112.21f, 0, 0), 2f, RotateMode.WorldAxisAdd).OnComplete (() => drag_sheeps ());

		// Removing the button component rather than disabling it means the door cannot be opened
		// twice.
		Destroy (GameObject.Find ("door").GetComponent<tk2dButton>());

		DOTween.Pause ("12");
		Destroy (GameObject.Find ("finger"));

		DOTween.Play("10");
		GameObject.Find ("finger1").transform.DOScale (new Vector2 (.4f, .4f), 0.3f).SetDelay(1f);
	} 

	public void fingerdestroy()
	{
		Destroy (GameObject.Find ("finger1"));
	}

	void drag_sheeps()
	{
		GameObject.Find ("lamb1").AddComponent<Drag> ();
		GameObject.Find ("lamb2").AddComponent<Drag> ();
		GameObject.Find ("lamb3").AddComponent<Drag> ();
		GameObject.Find ("lamb4").AddComponent<Drag> ();
		GameObject.Find ("lamb5").AddComponent<Drag> ();
		GameObject.Find ("lamb6").AddComponent<Drag> ();
	}
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel(Application.loadedLevel - 1);
	} 



	void nextscene()
	{
		// The interstitial is requested at once. The scene change to Scene2 comes 3 s later from
		// nextscene_cor.
		DMAD.Instance.ShowInterstitial("ads");
		GameObject.Find ("taskcomp").GetComponent<AudioSource> ().Play ();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		StartCoroutine ("nextscene_cor");
	}
	IEnumerator nextscene_cor()
	{
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("Scene2");
	}

}
