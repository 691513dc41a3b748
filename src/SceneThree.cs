/*
 * Runs a four-stop conveyor sequence in which the slider button and the machine button take turns.
 * Each slider press moves the slider to the next fixed stop, and each arrival enables the machine
 * button. Each machine press runs the machine for three seconds and then hands control back to the
 * slider button. GameManager.Instance.slidermover picks the stop and which lamb is swapped for its
 * dead sprite, and GameManager.Instance.button blocks a second run while one is going. After the
 * fourth arrival the next button slides in, and nextscene leads on to Scene4.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class SceneThree : MonoBehaviour
{

	// Use this for initialization
	int i;
	/// <summary>
	/// i counts slider arrivals handled by buttonon and j counts finished machine runs; both start
	/// at 0 and stop rising at 3.
	/// </summary>
	int j;
	void Start () {
		GameObject.Find ("machine_btn").GetComponent<tk2dButton> ().enabled = false;
		// Hint finger bounces forever between its start and x -3.72, 0.3 s each way, until
		// slider_move hides it.
		GameObject.Find ("finger").transform.DOMoveX (-3.72f, 0.3f).SetLoops (-1,LoopType.Yoyo);
		// Resets both shared stages to 0 so machine_run and slider_move start from their first
		// case.
		GameManager.Instance.button = 0;
		GameManager.Instance.slidermover = 0;
	}

	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once a press, so a held key requests LoadLevel only once.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}

	}

	void slider_move()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("conveyor_belt").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("sheep_sound").GetComponent<AudioSource> ().Play ();
		// A zero-duration scale hides the finger at once; stopmachine brings it back at 0.4.
		GameObject.Find ("finger").transform.DOScale (new Vector2 (0f,0f), 0f);
		// Stages 0 to 2 each advance slidermover by one; stage 3 leaves it at 3.
		if (GameManager.Instance.slidermover == 0) {
			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
			// The slider button stays off during the 4 s linear move; OnComplete calls buttonon,
			// which decides whether the machine or the next button comes after.
			GameObject.Find ("slider").transform.DOLocalMoveX (-0.87f, 4f).SetEase (Ease.Linear).OnComplete (buttonon);
			GameManager.Instance.slidermover = 1;
		} else
		if (GameManager.Instance.slidermover == 1) {
			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("slider").transform.DOLocalMoveX (-8.688f, 4f).SetEase (Ease.Linear).OnComplete (buttonon);
			// Zero-duration scales swap the live lamb for its dead sprite as soon as the slider
			// leaves.
			GameObject.Find ("lamb1_dead").transform.DOScale (new Vector2 (1f, 1f), 0f);
			GameObject.Find ("lamb1").transform.DOScale (new Vector2 (0f, 0f), 0f);
			GameManager.Instance.slidermover = 2;
		}
		else if (GameManager.Instance.slidermover == 2) {
			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("slider").transform.DOLocalMoveX (-17.02188f, 4f).SetEase (Ease.Linear).OnComplete (buttonon);
			GameObject.Find ("lamb2_dead").transform.DOScale (new Vector2 (1f, 1f), 0f);
			GameObject.Find ("lamb2").transform.DOScale (new Vector2 (0f, 0f), 0f);
			GameManager.Instance.slidermover = 3;
		}
		else if (GameManager.Instance.slidermover == 3) {
			GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("slider").transform.DOLocalMoveX (-24.304188f, 4f).SetEase (Ease.Linear).OnComplete (buttonon);
			GameObject.Find ("lamb3_dead").transform.DOScale (new Vector2 (1f, 1f), 0f);
			GameObject.Find ("lamb3").transform.DOScale (new Vector2 (0f, 0f), 0f);
		}

	}

	void buttonon()
	{
		// Trace: arrivals with i at 0, 1 and 2 show finger1 and enable the machine; the fourth
		// arrival, with i at 3, stops the sounds and moves next to x 4 after 0.2 s.
		if (i < 3) {
			GameObject.Find ("finger1").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);
			GameObject.Find ("finger1").transform.DOMoveY (-0.29f, 0.3f).SetLoops(-1,LoopType.Yoyo);
			GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Stop();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find ("machine_btn").GetComponent<tk2dButton> ().enabled = true;
			i++;
		} else {
			GameObject.Find("sheep_sound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find("next").transform.DOMoveX(4,1).SetDelay(0.2f);
			GameObject.Find("slider_btn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Stop();
		}
	}

	void machine_run()
	{
		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("finger1").transform.DOScale (new Vector2 (0f, 0f), 0f);
		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = false;
		// button stays 1 until stopmachine resets it, so presses during a run do nothing.
		if (GameManager.Instance.button == 0) {
			GameObject.Find ("pump").GetComponent<tk2dSpriteAnimator> ().Play ();
			GameObject.Find ("cut_machine").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("machine_btn").GetComponent<tk2dSprite> ().SetSprite ("5");
			GameObject.Find ("sheep_sound").GetComponent<AudioSource> ().Stop ();
			// Starts the tweens with id "5", which stopmachine pauses again when the run ends.
			DOTween.Play ("5");
			GameManager.Instance.button = 1;
			Debug.Log ("Red Button");
			StartCoroutine ("stopmachine");
		}
	}

	IEnumerator stopmachine()
	{
		yield return new WaitForSeconds (3f);
		GameObject.Find ("pump").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("cut_machine").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("machine_btn").GetComponent<tk2dSprite> ().SetSprite ("6");
		GameObject.Find ("sheep_sound").GetComponent<AudioSource> ().Stop ();
		DOTween.Pause ("5");
		GameManager.Instance.button = 0;
		Debug.Log ("Green Button");
		// Hands control back by turning the machine button off and the slider button on.
		GameObject.Find ("machine_btn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("slider_btn").GetComponent<tk2dButton> ().enabled = true;
		// With three machine runs, j goes 0 to 3 and the slider hint reappears after each run.
		if (j < 3) {
			GameObject.Find ("finger").transform.DOScale (new Vector2 (0.4f, 0.4f), 0f);
			j++;
		}
	}

	void nextscene()
	{
		GameObject.Find("taskcomp").GetComponent<AudioSource>().Play();
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		StartCoroutine ("nextscene_cor");
	}

	IEnumerator nextscene_cor()
	{
		// The interstitial is requested at once, and Scene4 loads after a fixed 3 s wait.
		DMAD.Instance.ShowInterstitial ("ads");
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("Scene4");
	}
}
