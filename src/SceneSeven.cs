/*
 * Runs a scene where a player moves four pieces onto a slider, then four more, then packs four
 * boxes, with DOTween animations, audio cues and hint fingers guiding each stage. Three groups of
 * int flags, one per stage, start at 0 and are set to 1 as each item finishes. The first group is
 * checked in moveslider after each piece; Update polls the other two every frame. Stage one ends
 * with the slider moving on, stage two with the box buttons being enabled, and stage three with
 * the "next" object sliding in. Tween callbacks (sliderstop, finger_move) stop the conveyor audio,
 * and finger_move also resumes the tweens with id "55".
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneSeven : MonoBehaviour {
	/// <summary>
	/// Stage-one flags for piece1 to piece4; moveslider needs all four equal to 1.
	/// </summary>
	int i,j,k,l;
	/// <summary>
	/// Stage-two flags for piece11 to piece44; once Update sees all four at 1, it sets ii and jj to
	/// 2 so its block runs only once.
	/// </summary>
	int ii,jj,kk,ll;
	/// <summary>
	/// Box flags; each is set to 1 when its box reaches the "Box-4" sprite.
	/// </summary>
	int iii,jjj,kkk,lll;
	// Use this for initialization
	void Start () {

		// The boxes stay unclickable until stage two finishes and Update enables them.
		GameObject.Find("box1").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("box2").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("box3").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("box4").GetComponent<tk2dButton>().enabled=false;

		// Holds the tweens with id "55" until finger_move resumes them after the slider's last
		// move.
		DG.Tweening.DOTween.Pause ("55");
		// A zero-duration scale acts as an instant show; scaling to 0 elsewhere hides a finger the
		// same way.
		GameObject.Find("finger").transform.DOScale(new Vector2(0.4f,0.4f),0f);	
		GameObject.Find("finger").transform.DOMoveY(-0.09f,0.4f).SetLoops(-1,LoopType.Yoyo);		
	}
	
void slider_move()
		{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Play();
		GameObject.Find("finger").transform.DOScale(new Vector2(0,0),0f);		
		// Moves the slider to local x -0.9405726 over 3 seconds; sliderstop then stops the
		// conveyor sound.
		GameObject.Find("slider").transform.DOLocalMoveX(-0.9405726f,3f).SetEase(Ease.Linear).OnComplete(sliderstop);
		GameObject.Find("slider_btn").GetComponent<tk2dButton>().enabled=false;
		// finger1 appears at 2.9 s and starts looping at 3 s, just as the slider's 3-second move
		// ends.
		GameObject.Find("finger1").transform.DOScale(new Vector2(0.4f,0.4f),0f).SetDelay(2.9f);		
		GameObject.Find("finger1").transform.DOMove(new Vector2(-2.96f,-0.44f),1.5f).SetLoops(-1,LoopType.Restart).SetDelay(3f);
		}

	void sliderstop() {
		GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Stop();
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel(Application.loadedLevel - 1);
			}
	if(ii == 1 && jj == 1 && kk == 1 && ll == 1) {
	        GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Play();
			GameObject.Find("slider").transform.DOLocalMoveX(-19.82794f,1f).SetEase(Ease.Linear).SetDelay(1f).OnComplete(finger_move);
			GameObject.Find("box1").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("box2").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("box3").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("box4").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("finger2").transform.DOScale(new Vector2(0.4f,0.4f),0f).SetDelay(0.6f);
			ii = 2;
			jj = 2;
		}
	if(iii == 1 && jjj == 1 && kkk == 1 && lll == 1) {
		GameObject.Find("next").transform.DOMoveX(4f,1f).SetDelay(0.2f);
		}

	}
	
	void finger_move()
	{
		DG.Tweening.DOTween.Play ("55");
		GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Stop();
		}
	
	public void piece1move()
	{
		GameObject.Find("finger1").transform.DOScale(new Vector2(0f,0f),0f);	
		GameObject.Find("piece1").transform.DOLocalMove(new Vector2(-2.155088f,-1.432853f),1f);
		// StartCoroutine with a string finds the coroutine by name, so renaming destroypiece1
		// means changing this literal too.
		StartCoroutine("destroypiece1");
		// Unlike pieces 2 to 4, this flag is set at once rather than after the one-second destroy
		// delay.
		i = 1;
		moveslider();
	}
	
	IEnumerator destroypiece1() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece1"));
	}
	
	public void piece2move()
	{
		GameObject.Find("piece2").transform.DOLocalMove(new Vector2(-0.06231558f,-1.304595f),1f);
		StartCoroutine("destroypiece2");
	}
	
	IEnumerator destroypiece2() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece2"));
		j = 1;
		moveslider();
	}
	
	void moveslider()
	{
		// Each piece calls this, so only the call that sets the last missing flag passes the
		// check.
		if(i == 1 && j == 1 && k == 1 && l == 1)
		{
			GameObject.Find("yeah").GetComponent<AudioSource>().Play();
			GameObject.Find("conveyor_belt").GetComponent<AudioSource>().Play();
			GameObject.Find("slider").transform.DOLocalMoveX(-15.24819f,2f).SetEase(Ease.Linear).SetDelay(1f).OnComplete(sliderstop);
			}
		}
	
	public void piece3move()
	{
		GameObject.Find("piece3").transform.DOLocalMove(new Vector2(2.114451f,-1.496704f),1f);
		StartCoroutine("destroypiece3");
	}
	
	IEnumerator destroypiece3() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece3"));
		k = 1;
		moveslider();
	}
	
	public void piece4move()
	{
		GameObject.Find("piece4").transform.DOLocalMove(new Vector2(4.075751f,-1.299777f),1f);
		StartCoroutine("destroypiece4");
	}
	
	IEnumerator destroypiece4() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece4"));
		l = 1;
		moveslider();
	}
	public void piece11move()
	{
		GameObject.Find("piece11").transform.DOLocalMove(new Vector2(12.15992f,-1.422956f),1f);
		StartCoroutine("destroypiece11");
		// ii is set at once, while jj, kk and ll wait for their one-second destroy coroutines.
		ii = 1;
	}
	
	IEnumerator destroypiece11() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece11"));
	}
	
	public void piece22move()
	{
		GameObject.Find("piece22").transform.DOLocalMove(new Vector2(14.25269f,-1.304596f),1f);
		StartCoroutine("destroypiece22");
	}
	
	IEnumerator destroypiece22() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece22"));
		jj = 1;
	}
	
	public void piece33move()
	{
		GameObject.Find("piece33").transform.DOLocalMove(new Vector2(16.42946f,-1.496704f),1f);
		StartCoroutine("destroypiece33");
	}
	
	IEnumerator destroypiece33() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece33"));
		kk = 1;
	}
	
	public void piece44move()
	{
		GameObject.Find("piece44").transform.DOLocalMove(new Vector2(18.50078f,-1.258547f),1f);
		StartCoroutine("destroypiece44");
	}
	
	IEnumerator destroypiece44() {
		yield return new WaitForSeconds(1f);
		Destroy(GameObject.Find("piece44"));
		ll = 1;
	}
	
	void box1_pack() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// Each click advances the box through "Box-Icon-1", then "Box-2", then "Box-4". Any other
		// sprite name only plays the click. Each box checks for its own icon name: box2 for
		// "Box-Icon-4", box3 for "Box-Icon-3", box4 for "Box-Icon-2".
		if(GameObject.Find("box1").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-Icon-1")
		{
			GameObject.Find("box1").GetComponent<tk2dSprite>().SetSprite("Box-2");
			Destroy(GameObject.Find("box1_back"));
			GameObject.Find("finger2").transform.DOScale(new Vector2(0f,0f),0f);
			// Pauses the id "55" tweens again on either step, so only box1 stops the hint.
			DG.Tweening.DOTween.Pause ("55");
			}
			else if(GameObject.Find("box1").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-2")
		{
			GameObject.Find("box1").GetComponent<tk2dSprite>().SetSprite("Box-4");
			DG.Tweening.DOTween.Pause ("55");
			GameObject.Find("finger2").transform.DOScale(new Vector2(0f,0f),0f);
			// The flag is set only on the second click, after the box sprite changes to "Box-4".
			iii = 1;
			}
		}
	
	void box2_pack() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		if(GameObject.Find("box2").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-Icon-4")
		{
			GameObject.Find("box2").GetComponent<tk2dSprite>().SetSprite("Box-2");
			Destroy(GameObject.Find("box2_back"));
			}
			else if(GameObject.Find("box2").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-2")
			{
				GameObject.Find("box2").GetComponent<tk2dSprite>().SetSprite("Box-4");
				jjj = 1;
			}
		}
	
	void box3_pack() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		if(GameObject.Find("box3").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-Icon-3")
		{
			GameObject.Find("box3").GetComponent<tk2dSprite>().SetSprite("Box-2");
			Destroy(GameObject.Find("box3_back"));
			}
			else if(GameObject.Find("box3").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-2")
			{
				GameObject.Find("box3").GetComponent<tk2dSprite>().SetSprite("Box-4");
				kkk = 1;
			}
		}
	void box4_pack() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		if(GameObject.Find("box4").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-Icon-2")
		{
			GameObject.Find("box4").GetComponent<tk2dSprite>().SetSprite("Box-2");
			Destroy(GameObject.Find("box4_back"));
			}
			else if(GameObject.Find("box4").GetComponent<tk2dSprite>().CurrentSprite.name == "Box-2")
			{
				GameObject.Find("box4").GetComponent<tk2dSprite>().SetSprite("Box-4");
				lll = 1;
			}
		}
		
	void nextscene() {
		GameObject.Find("taskcomp").GetComponent<AudioSource>().Play();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		StartCoroutine("nextscene_cor");
	}
	
	IEnumerator nextscene_cor() {
		// The interstitial is requested before the 3-second wait, and the scene loads when the
		// wait ends.
		DMAD.Instance.ShowInterstitial("ads"); 
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("LastScene");
	}
}
