/*
 * Plays a timed intro: the truck drives left for 9 s after a 1 s delay while tweens with id "2"
 * play, then Scene3 loads.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class SceneTwo : MonoBehaviour
{
	void Start () {
		GameObject.Find ("truck").transform.DOMoveX (-8.5f, 9f).SetDelay(1f).SetEase (Ease.Linear);
		GameObject.Find ("truck_sound").GetComponent<AudioSource> ().Play ();
		DOTween.Play ("2");
		StartCoroutine ("nextscene_cour");
	}

	IEnumerator nextscene_cour()
	{
		GameObject.Find ("Bg").transform.DOMoveX (2.68f, 4f).SetDelay (3f).SetEase (Ease.Linear);
		// The 7 s wait matches the end of the Bg pan (3 s delay plus 4 s), so Scene3 loads as the
		// pan ends.
		yield return new WaitForSeconds (7f);
		Application.LoadLevel ("Scene3");
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
}
