/*
 * Plays the last scene. The truck drives in, and when it stops the six boxes get Drag components
 * and a looping finger hint appears. checkcompleted reads the GameManager flags a to f, removes
 * each box whose flag is 1 and hides the hint. When all six are 1, the truck drives off with sound
 * and the home, reply and rateus buttons slide in. Start zeroes the flags first so that no box
 * counts as done when the level opens.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LastScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // All six flags start at 0, and checkcompleted acts on a flag only when it equals 1.
        GameManager.Instance.a = 0;
        GameManager.Instance.b = 0;
        GameManager.Instance.c = 0;
        GameManager.Instance.d = 0;
        GameManager.Instance.e = 0;
        GameManager.Instance.f = 0;

        GameObject.Find("truck_sound").GetComponent<AudioSource>().Play();
        // Drives the truck to x 2.6386 over 2 seconds at constant speed; tyre_stop runs only when
        // this tween completes, so the boxes cannot be dragged before the truck arrives.
        GameObject.Find("truck").transform.DOMoveX(2.6386f, 2).SetEase(Ease.Linear).OnComplete(tyre_stop);
    }

    void tyre_stop()
    {
        // Pauses every tween with id "2"; checkcompleted later plays tweens with id "1".
        DOTween.Pause("2");
        GameObject.Find("box1_7").AddComponent<Drag>();
        GameObject.Find("box2_7").AddComponent<Drag>();
        GameObject.Find("box3_7").AddComponent<Drag>();
        GameObject.Find("box4_7").AddComponent<Drag>();
        GameObject.Find("box5_7").AddComponent<Drag>();
        GameObject.Find("box6_7").AddComponent<Drag>();


        // A zero-duration DOScale sets the hint's scale to 0.4 at once.
        GameObject.Find("finger").transform.DOScale(new Vector2(0.4f, 0.4f), 0f);
        // SetLoops(-1, Restart) repeats the move forever, snapping back to the start position
        // every 1.4 seconds; scaling the finger to zero later hides it but leaves the loop
        // running.
        GameObject.Find("finger").transform.DOMove(new Vector2(2.2f, -0.2f), 1.4f).SetLoops(-1, LoopType.Restart);

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Loads the previous build index. GetKeyDown is true only on the frame of the press.
            Application.LoadLevel(Application.loadedLevel - 1);
        }

    }
    /// <summary>
    /// Waits 3 seconds, one more than the 2-second exit move, then stops the truck sound.
    /// </summary>
    IEnumerator stopsound()
    {
        yield return new WaitForSeconds(3);
        GameObject.Find("truck_sound").GetComponent<AudioSource>().Stop();
    }
    public void checkcompleted()
    {
        // Completion needs all six flags at exactly 1; any other value, such as 2, blocks it.
        if (GameManager.Instance.a == 1 && GameManager.Instance.b == 1 && GameManager.Instance.c == 1 && GameManager.Instance.d == 1 && GameManager.Instance.e == 1 && GameManager.Instance.f == 1)
        {
            GameObject.Find("truck").transform.DOMoveX(9, 2).SetEase(Ease.Linear);

            GameObject.Find("truck_sound").GetComponent<AudioSource>().Play();
            StartCoroutine("stopsound");
            DOTween.Play("1");
            GameObject.Find("yeah").GetComponent<AudioSource>().Play();
            // Delays of 0.5, 1 and 1.5 seconds slide the buttons in one after another, so the last
            // one arrives at 2.5 seconds.
            GameObject.Find("home").transform.DOMoveX(3.5f, 1).SetDelay(0.5f);
            GameObject.Find("reply").transform.DOMoveX(3.5f, 1).SetDelay(1f);
            GameObject.Find("rateus").transform.DOMoveX(3.5f, 1).SetDelay(1.5f);



        }

        // These checks run whether or not the level is complete, so each call removes every box
        // whose flag is already 1 and hides the hint instantly.
        if (GameManager.Instance.a == 1 ) { Destroy(GameObject.Find("box1_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }
        if (GameManager.Instance.b == 1) { Destroy(GameObject.Find("box2_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }
        if (GameManager.Instance.c == 1) { Destroy(GameObject.Find("box3_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }
        if (GameManager.Instance.d == 1) { Destroy(GameObject.Find("box4_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }
        if (GameManager.Instance.e == 1) { Destroy(GameObject.Find("box5_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }
        if (GameManager.Instance.f == 1) { Destroy(GameObject.Find("box6_7")); GameObject.Find("finger").transform.DOScale(new Vector2(0f, 0f), 0f); }


    }
    void home()
    {
        Application.LoadLevel("MainMenu");

        // LoadLevel returns before the new scene replaces this one, so the interstitial call still
        // runs.
        DMAD.Instance.ShowInterstitial("ads");
    }
    void reply()
    {
        Application.LoadLevel("Scene1");

        DMAD.Instance.ShowInterstitial("ads");
    }
    void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");

    }

}
