/*
 * Sets up a scene in which a chain and a machine slide in before the player can control the
 * machine. Start clears four GameManager counters and disables FollowMouse on the machine. The
 * chain tween's completion starts a coroutine that re-enables FollowMouse 1 s later. The machine's
 * bounce-in completion starts the looping finger hint. nextscene plays the completion effects and
 * loads Scene5 after 3 s.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneFour : MonoBehaviour
{
	void Start () 
	{
		GameManager.Instance.CountRay = 0;
		GameManager.Instance.Raycast = 0;
		GameManager.Instance.CountRay1 = 0;
		GameManager.Instance.Raycast1 = 0;

		GameObject.Find ("chain").transform.DOMoveX (-0.29f, 2f, false).SetEase(Ease.Linear).OnComplete(()=>machinenable()); 
		// The 2 s delay plus 1 s move ends at 3 s. That matches the 2 s chain slide plus the 1 s
		// wait in machinenablecor, so control returns when the machine arrives.
		GameObject.Find ("machine").transform.DOMoveX(3.780143f,1f,false).SetEase(Ease.InOutBounce).SetDelay(2f).OnComplete(()=>finger_move()); 
		GameObject.Find("machine").GetComponent<FollowMouse>().enabled = false;

		GameObject.Find ("front").transform.DOMoveX(0.0881f,2f,false).SetEase(Ease.InOutBounce); 
	}
	void finger_move()
	{
		GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0); 
		// Restart loops replay the finger move from its start position endlessly.
		GameObject.Find("finger").transform.DOMove(new Vector2(0.08f,-1.32f),1.5f,false).SetLoops(-1,LoopType.Restart);
	}
	void machinenable()
	{
		StartCoroutine ("machinenablecor");
	}
	IEnumerator machinenablecor()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find("machine").GetComponent<FollowMouse>().enabled = true;
	}
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel(Application.loadedLevel - 1);
	}
	void nextscene()
	{
		GameObject.Find ("taskcomp").GetComponent<AudioSource> ().Play ();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		StartCoroutine ("nextscene_cor");
	}
	IEnumerator nextscene_cor()
	{
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("Scene5");
	}
}
