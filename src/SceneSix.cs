/*
 * Runs a five-cut sequence in one scene with DOTween animations on objects looked up by name
 * through GameObject.Find on every use. Start animates the chain and knife in and disables the
 * slider button. Each cut_pieceN removes Drag from the knife, animates a cut, lets pieceN fall,
 * parents it to the slider, adds a BoxCollider to the next piece and re-enables the button.
 * moveslider reads GameManager.Instance.piece_number to pick the slider's next X stop, gives the
 * knife Drag again and advances the counter, so cuts and slider presses alternate. nextscene plays
 * effects and loads Scene7 three seconds later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneSix : MonoBehaviour {

	void Start () {

		// Linear ease gives the chain a constant speed, so it covers its path evenly over the
		// three seconds.
		GameObject.Find ("chain_move").transform.DOMoveX (1.24f, 3f).SetEase (Ease.Linear);

		// The 2.5 s delay plus the 1 s move means the knife settles at X 4.390486 at about 3.5 s,
		// and only then does finger_move start the hint.
		GameObject.Find ("knife").transform.DOMoveX (4.390486f, 1.0f).SetDelay (2.5f).OnComplete (finger_move);

		// Keeps the slider from being pressed before the first cut; each pieceN coroutine turns it
		// back on.
		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

		// Seeds the counter that moveslider branches on; with 1 the first press sends the slider
		// to X 4.028014.
		GameManager.Instance.piece_number = 1;

	}

	void finger_move()
	{
		// A zero-duration DOScale sets the scale at once, here showing a finger that is presumably
		// hidden at scale 0 until now.
		GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);
		// Restart loops with -1 repeat forever, snapping back to the start each cycle; the finger
		// is hidden by scaling to zero, not by killing this tween.
		GameObject.Find ("finger").transform.DOMove (new Vector2 (-0.02f, 0.9f), 1.5f).SetLoops(-1, LoopType.Restart);
	}

	void Update () {
	
	}


	public void cut_piece1()
	{
		// Removing Drag stops the player from moving the knife while the scripted cut plays;
		// moveslider adds a new Drag for the next cut.
		Destroy (GameObject.Find ("knife").GetComponent<Drag> ());

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (0.6822f, -0.7767f), 1f);

		// Starting by string lets the coroutine be found by name; it runs alongside the 1 s move
		// above.
		StartCoroutine ("piece1_cor");
	}


	/// <summary>
	/// Timeline from its start: knife sound and first rotation at 1.0 s, piece falls at 1.7 s,
	/// rotation back at 2.0 s, knife returns and the slider button re-enables at 2.9 s.
	/// </summary>
	IEnumerator piece1_cor()
	{
		StartCoroutine("knifesoundcor");

		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f, 0f), 0f);

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, 30.58f), 1f);

		yield return new WaitForSeconds (0.7f);

		// Turning gravity on here, partway through the 30.58° swing, makes the piece drop as the
		// blade comes down.
		GameObject.Find ("piece1").GetComponent<Rigidbody> ().useGravity = true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, -30.58f), 0.7f);

		yield return new WaitForSeconds (0.9f);

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (4.390486f, -0.603767f), 1f);

		// Plays every DOTween tween whose id is "5"; none of those tweens are created in this
		// class.
		DOTween.Play ("5");

		// Parenting to the slider makes the cut piece travel with it on the next moveslider press.
		GameObject.Find ("piece1").transform.parent = GameObject.Find ("slider").transform;

		// Giving the next piece a collider makes it the next cut target; without it nothing is
		// there to hit.
		GameObject.Find ("piece2").AddComponent<BoxCollider> ();

		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;


		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);

		// Yoyo with -1 loops swings finger1 back and forth every 0.3 s until moveslider scales it
		// to zero.
		GameObject.Find ("finger1").transform.DOMoveX (-3.6f, 0.3f).SetLoops (-1, LoopType.Yoyo);



	}


	IEnumerator knifesoundcor()
	{
		// The one-second wait matches the pieceN coroutine's first wait, so the sound starts with
		// the blade rotation.
		yield return new WaitForSeconds (1f);

		GameObject.Find ("knife_sound").GetComponent<AudioSource> ().Play ();
	}


	/// <summary>
	/// Each branch moves the slider to a lower X stop and bumps piece_number; for example press one
	/// goes to 4.028014 and press two to 2.428014, a 1.6 unit step left.
	/// </summary>
	void moveslider()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("conveyor_belt").GetComponent<AudioSource> ().Play ();

		if (GameManager.Instance.piece_number == 1) 
		{
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);

			// sliderstop runs on completion to stop the conveyor audio started above.
			GameObject.Find ("slider").transform.DOMoveX (4.028014f, 1f).SetEase (Ease.Linear).OnComplete(sliderstop);

			GameObject.Find ("knife").AddComponent<Drag> ();

			GameManager.Instance.piece_number = 2;


			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

			// SetDelay(1f) shows the cut hint one second later, once the slider has finished its
			// one-second move.
			GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f).SetDelay(1f);
		}
		else if (GameManager.Instance.piece_number == 2) 
		{
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);

			GameObject.Find ("slider").transform.DOMoveX (2.428014f, 1f).SetEase (Ease.Linear).OnComplete(sliderstop);

			GameObject.Find ("knife").AddComponent<Drag> ();

			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

			GameManager.Instance.piece_number = 3;

			GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f).SetDelay(1f);
		}
		else if (GameManager.Instance.piece_number == 3) 
		{
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);

			GameObject.Find ("slider").transform.DOMoveX (1.2528014f, 1f).SetEase (Ease.Linear).OnComplete(sliderstop);

			GameObject.Find ("knife").AddComponent<Drag> ();

			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

			GameManager.Instance.piece_number = 4;

			GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f).SetDelay(1f);
		}
		else if (GameManager.Instance.piece_number == 4) 
		{
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);

			GameObject.Find ("slider").transform.DOMoveX (0.05f, 1f).SetEase (Ease.Linear).OnComplete(sliderstop);

			GameObject.Find ("knife").AddComponent<Drag> ();

			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

			GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f).SetDelay(1f);

			GameManager.Instance.piece_number = 5;
		}
		else if (GameManager.Instance.piece_number == 5) 
		{
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);

			// At 1 s this sends the knife toward X 4.390486, and the delayed move to X 6.390486
			// below then starts at 1.5 s.
			StartCoroutine ("setactivechain");

			GameObject.Find ("slider").transform.DOLocalMoveX (-8f, 2f).SetEase (Ease.Linear).OnComplete(sliderstop);

			// The two-second delay starts the chain only after the slider's two-second exit has
			// finished.
			GameObject.Find ("chain_move").transform.DOLocalMoveX (-5.16f, 2f).SetEase (Ease.Linear).SetDelay(2f);

			GameObject.Find ("knife").transform.DOMoveX (6.390486f, 1f).SetDelay(1.5f);


			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;

			GameObject.Find ("next").transform.DOMoveX (4.0f, 1f).SetDelay(0.2f);
		}
	}


	IEnumerator setactivechain()
	{
		yield return new WaitForSeconds (1f);

		// Runs one second into the final slider press, in parallel with the delayed knife move set
		// up there.
		GameObject.Find ("knife").transform.DOMoveX (4.390486f, 1f);
	}


	void sliderstop()
	{
		// Called as the OnComplete of every slider tween, so the belt sound lasts exactly as long
		// as the move.
		GameObject.Find ("conveyor_belt").GetComponent<AudioSource> ().Stop ();
	}


	public void cut_piece2()
	{
		Destroy (GameObject.Find ("knife").GetComponent<Drag> ());

		// Same flow as cut_piece1, with a different knife target for the second piece.
		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (0.9222f, -0.4867f), 1f);

		StartCoroutine ("piece2_cor");
	}


	IEnumerator piece2_cor()
	{
		StartCoroutine("knifesoundcor");

		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f, 0f), 0f);

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, 30.58f), 1f);

		yield return new WaitForSeconds (0.7f);

		GameObject.Find ("piece2").GetComponent<Rigidbody> ().useGravity = true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, -30.58f), 0.7f);

		yield return new WaitForSeconds (0.9f);

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (4.390486f, -0.603767f), 1f);

		DOTween.Play ("5");

		GameObject.Find ("piece2").transform.parent = GameObject.Find ("slider").transform;

		GameObject.Find ("piece3").AddComponent<BoxCollider> ();

		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;


		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);

		GameObject.Find ("finger1").transform.DOMoveX (-3.6f, 0.3f).SetLoops (-1, LoopType.Yoyo);



	}


	public void cut_piece3()
	{
		Destroy (GameObject.Find ("knife").GetComponent<Drag> ());

		// cut_piece3, cut_piece4 and cut_piece5 all use this same knife target.
		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (1.0274f, 0.443f), 1f);

		StartCoroutine ("piece3_cor");
	}


	IEnumerator piece3_cor()
	{
		StartCoroutine("knifesoundcor");

		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f, 0f), 0f);

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, 30.58f), 1f);

		yield return new WaitForSeconds (0.7f);

		GameObject.Find ("piece3").GetComponent<Rigidbody> ().useGravity = true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, -30.58f), 0.7f);

		yield return new WaitForSeconds (0.9f);

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (4.390486f, -0.603767f), 1f);




		DOTween.Play ("5");

		GameObject.Find ("piece3").transform.parent = GameObject.Find ("slider").transform;

		// piece4 becomes cuttable only after piece3 has been cut and parented to the slider.
		GameObject.Find ("piece4").AddComponent<BoxCollider> ();

		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;


		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);

		GameObject.Find ("finger1").transform.DOMoveX (-3.6f, 0.3f).SetLoops (-1, LoopType.Yoyo);



	}



	public void cut_piece4()
	{
		Destroy (GameObject.Find ("knife").GetComponent<Drag> ());

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (1.0274f, 0.443f), 1f);

		StartCoroutine ("piece4_cor");
	}


	IEnumerator piece4_cor()
	{
		StartCoroutine("knifesoundcor");

		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f, 0f), 0f);

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, 30.58f), 1f);

		yield return new WaitForSeconds (0.7f);

		GameObject.Find ("piece4").GetComponent<Rigidbody> ().useGravity = true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, -30.58f), 0.7f);

		yield return new WaitForSeconds (0.9f);

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (4.390486f, -0.603767f), 1f);

		DOTween.Play ("5");

		GameObject.Find ("piece4").transform.parent = GameObject.Find ("slider").transform;

		GameObject.Find ("piece5").AddComponent<BoxCollider> ();

		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;


		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);

		GameObject.Find ("finger1").transform.DOMoveX (-3.6f, 0.3f).SetLoops (-1, LoopType.Yoyo);


	}



	public void cut_piece5()
	{
		Destroy (GameObject.Find ("knife").GetComponent<Drag> ());

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (1.0274f, 0.443f), 1f);

		StartCoroutine ("piece5_cor");
	}


	IEnumerator piece5_cor()
	{
		StartCoroutine("knifesoundcor");

		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f, 0f), 0f);

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, 30.58f), 1f);

		yield return new WaitForSeconds (0.7f);

		GameObject.Find ("piece5").GetComponent<Rigidbody> ().useGravity = true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("knife").transform.DORotate (new Vector3 (0f, 0f, -30.58f), 0.7f);

		yield return new WaitForSeconds (0.9f);

		GameObject.Find ("knife").transform.DOLocalMove (new Vector2 (4.390486f, -0.603767f), 1f);

		DOTween.Play ("5");

		// There is no piece6, so unlike the earlier cuts no collider is added here.
		GameObject.Find ("piece5").transform.parent = GameObject.Find ("slider").transform;


		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;

		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);

		GameObject.Find ("finger1").transform.DOMoveX (-3.6f, 0.3f).SetLoops (-1, LoopType.Yoyo);

	}

	void nextscene()
	{
		GameObject.Find ("taskcomp").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();

		// The three-second wait in nextscene_cor leaves time for the sound and particles before
		// the scene changes.
		StartCoroutine ("nextscene_cor");
	}


	IEnumerator nextscene_cor()
	{
		yield return new WaitForSeconds (3.0f);

		// Application.LoadLevel replaces the current scene, so this object and its running tweens
		// and coroutines go with it.
		Application.LoadLevel ("Scene7");
	}


}
