/*
 * Runs a four-step chain puzzle driven by one handle button and the integer move_chain. Start
 * slides the chain_move row into place, and btnactive then enables the handle and shows the
 * pointing finger. Each press in handle_btn starts a tween chain for the chain object chosen by
 * move_chain: drop, raise, drop again, then a final lift. These steps are linked through DOTween
 * OnComplete callbacks in the order moveout, movein, queue, movenext. movenext advances
 * move_chain, and slider_move_position shifts the row to the next chain, or after the fourth chain
 * slides the row away and brings in the next object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneFive : MonoBehaviour
{
	/// <summary>
	/// Index of the chain now in play: 0 selects chain, 1 chain1, 2 chain2, 3 chain3. At 4 or more
	/// no branch matches, so pressing only plays the sound.
	/// </summary>
	private int move_chain;

	void Start ()
	{
		// The handle becomes usable only after the 3-second linear slide to x = -0.4 completes.
		GameObject.Find("chain_move").transform.DOMoveX(-0.4f,3f).SetEase(Ease.Linear).OnComplete(() => btnactive());
		// button disable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 
	}
	void btnactive()
	{
		// button enable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = true; 

		// A zero-duration scale tween sets the finger to 0.4 at once, undoing the scale of 0 used
		// to hide it.
		GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0); 

		// Resumes any tweens given the id "12"; handle_btn pauses them with the same id.
		DOTween.Play ("12");
		// Loops forever (-1), bouncing the finger between its current x and 3.987 every 0.2
		// seconds.
		GameObject.Find("finger").transform.DOMoveX(3.987f,.2f).SetLoops(-1,LoopType.Yoyo);
	}
	void Update ()
	{
		// Escape loads the scene one build index below the current one.
		if(Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel(Application.loadedLevel - 1);
	}
	/// <summary>
	/// OnComplete target of the row slides in slider_move_position, so each later press waits until
	/// the row has stopped.
	/// </summary>
	void btnenable()
	{
		// button enable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = true; 
	}
	/// <summary>
	/// Each branch disables the handle, so a second press cannot restart the chain while it drops.
	/// </summary>
	void handle_btn ()
	{
		// Played before the branch test, so a press with move_chain at 4 or more still makes the
		// sound.
		GameObject.Find("hsound").GetComponent<AudioSource>().Play();


		if (move_chain == 0) 
		{
			GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

			// Hides the finger by scaling it to 0 at once, and pauses its "12" tweens while the
			// chain moves.
			GameObject.Find("finger").transform.DOScale(new Vector2(0, 0), 0); 
			DOTween.Pause ("12");

			GameObject.Find ("handle").GetComponent<tk2dSprite> ().SetSprite ("Button-1");
			// watersound waits 0.4 s before playing, so the splash falls within the 1.2 s drop.
			StartCoroutine ("watersound");
			// First of four chained moves: drop to local y -0.83 over 1.2 s. Only moveout can
			// continue the sequence.
			GameObject.Find ("chain").transform.DOLocalMoveY (-0.83f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>moveout());	
		} 
		else if (move_chain == 1) 
		{
			
			GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

			GameObject.Find("finger").transform.DOScale(new Vector2(0, 0), 0); 
			DOTween.Pause ("12");


			StartCoroutine ("watersound");

			GameObject.Find("handle").GetComponent<tk2dSprite>().SetSprite("Button-1");
			GameObject.Find ("chain1").transform.DOLocalMoveY (-0.83f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>moveout());
		} 
		else if (move_chain == 2) 
		{
			GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

			GameObject.Find("finger").transform.DOScale(new Vector2(0, 0), 0); 
			DOTween.Pause ("12");
			StartCoroutine ("watersound");
			GameObject.Find("handle").GetComponent<tk2dSprite>().SetSprite("Button-1");
			GameObject.Find("chain2").transform.DOLocalMoveY(-0.83f,1.2f,false).SetEase(Ease.OutExpo).OnComplete(()=>moveout());
		} 
		else if (move_chain == 3) 
		{
			GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

			GameObject.Find("finger").transform.DOScale(new Vector2(0, 0), 0); 
			DOTween.Pause ("12");
			StartCoroutine ("watersound");
			GameObject.Find("handle").GetComponent<tk2dSprite>().SetSprite("Button-1");
			GameObject.Find("chain3").transform.DOLocalMoveY(-0.83f,1.2f,false).SetEase(Ease.OutExpo).OnComplete(()=>moveout());
		}
	}
	IEnumerator watersound()
	{
		yield return new WaitForSeconds (.4f);
		GameObject.Find ("water_sound").GetComponent<AudioSource> ().Play ();
	}
   /// <summary>
   /// Raises the current chain to local y 2.13, then hands over to movein. The handle stays
   /// disabled throughout.
   /// </summary>
   void moveout()
	{
		// button disable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

		if (move_chain == 0) 
		{
			GameObject.Find ("chain").transform.DOLocalMoveY (2.13f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>movein());
		} 
		else if (move_chain == 1) 
		{
			GameObject.Find ("chain1").transform.DOLocalMoveY (2.13f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>movein());
		} 
		else if (move_chain == 2) 
		{
			GameObject.Find ("chain2").transform.DOLocalMoveY (2.13f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>movein());
		} 
		else if (move_chain == 3) 
		{
			GameObject.Find ("chain3").transform.DOLocalMoveY (2.13f, 1.2f, false).SetEase (Ease.OutExpo).OnComplete(()=>movein());
		}
	}
	/// <summary>
	/// Second drop back to -0.83, with a linear default ease instead of OutExpo. It plays the
	/// delayed water sound again and continues to queue.
	/// </summary>
	void movein()
	{
		// button disable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

		StartCoroutine ("watersound");
		if (move_chain == 0) 
		{
			GameObject.Find ("chain").transform.DOLocalMoveY (-0.83f, 1.2f, false).OnComplete(()=>queue());
		} else if (move_chain == 1) {
			GameObject.Find ("chain1").transform.DOLocalMoveY (-0.83f, 1.2f, false).OnComplete(()=>queue());
		} else if (move_chain == 2) {
			GameObject.Find ("chain2").transform.DOLocalMoveY (-0.83f, 1.2f, false).OnComplete(()=>queue());
		} else if (move_chain == 3) {
			GameObject.Find ("chain3").transform.DOLocalMoveY (-0.83f, 1.2f, false).OnComplete(()=>queue());
		}
	}
	/// <summary>
	/// Lifts the chain to 2.965611 and starts the water particle system that matches move_chain
	/// (water_part1 for 0, up to water_part4 for 3). These are separate ifs, but move_chain does
	/// not change inside, so at most one runs.
	/// </summary>
	void queue()
	{
		// button disable
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 

		if (move_chain == 0) 
		{
			GameObject.Find ("chain").transform.DOLocalMoveY (2.965611f, 1.2f, false).OnComplete(()=>movenext());
			GameObject.Find("water_part1").GetComponent<ParticleSystem>().Play();

		}
		if (move_chain == 1) 
		{
			GameObject.Find ("chain1").transform.DOLocalMoveY (2.965611f, 1.2f, false).OnComplete(()=>movenext());
			GameObject.Find("water_part2").GetComponent<ParticleSystem>().Play();

		} 
		if (move_chain == 2) 
		{
			GameObject.Find ("chain2").transform.DOLocalMoveY (2.965611f, 1.2f, false).OnComplete(()=>movenext());
			GameObject.Find("water_part3").GetComponent<ParticleSystem>().Play();

		} 
		if (move_chain == 3) 
	   {
			GameObject.Find ("chain3").transform.DOLocalMoveY (2.965611f, 1.2f, false).OnComplete(()=>movenext());
			GameObject.Find("water_part4").GetComponent<ParticleSystem>().Play();

		}
	}
	/// <summary>
	/// The handle is not re-enabled here. That happens only when the row slide in
	/// slider_move_position completes.
	/// </summary>
	void movenext()
	{
		GameObject.Find("handle").GetComponent<tk2dSprite>().SetSprite("Button-2");
		// Incremented before slider_move_position so the branch there picks the next target; for
		// example 0 becomes 1, and the row moves to x = -3.31.
		move_chain ++;

		GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false; 
		slider_move_position ();
	}
	/// <summary>
	/// Row targets for chain indexes 1 to 3 are -3.31, -6.141 and -8.81, each reached over 2 s.
	/// After each slide the finger is shown and its tweens are resumed for the next press.
	/// </summary>
	void slider_move_position()
	{
		if (move_chain ==1) 
		{
			GameObject.Find("chain_move").transform.DOMoveX(-3.31f,2f).SetEase(Ease.Linear).OnComplete(()=>btnenable());
			GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0); 
			DOTween.Play ("12");
		}
		else if (move_chain ==2)
		{
			GameObject.Find("chain_move").transform.DOMoveX(-6.141f,2f).SetEase(Ease.Linear).OnComplete(()=>btnenable());
			GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0);
			DOTween.Play ("12");
		}
		else if (move_chain ==3)
		{
			GameObject.Find("chain_move").transform.DOMoveX(-8.81f,2f).SetEase(Ease.Linear).OnComplete(()=>btnenable());
			GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0);
			DOTween.Play ("12");
		}
        else if (move_chain >= 4)
		{
			// After the fourth chain, btnenable is not scheduled, so the handle stays disabled.
			// The row slides off to x = -15.
			GameObject.Find ("chain_move").transform.DOMoveX (-15f, 3f).SetEase(Ease.Linear); 
			// The next object starts moving to x = 4 after a 2 s delay, while the 3 s row slide is
			// still running.
			GameObject.Find ("next").transform.DOMoveX (4f, 1f, false).SetDelay(2f);
		}
	}
	/// <summary>
	/// Plays the completion sound and particles, then leaves the scene through the coroutine.
	/// </summary>
	void nextscene()
	{
		GameObject.Find ("taskcomp").GetComponent<AudioSource> ().Play ();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		StartCoroutine ("nextscene_cor");
	}
	IEnumerator nextscene_cor()
	{
		// Calls ShowInterstitial before the 3 s wait, then loads Scene6.
		DMAD.Instance.ShowInterstitial("ads");
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("Scene6");
	}
}
