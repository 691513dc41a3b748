/*
 * Opens and closes a pause menu of six buttons that fan out from PauseBtn and collapse back onto
 * it, with a press sound on each action. pause sends the buttons to local positions chosen by
 * Right and turns on every child collider of PauseBtn. close turns those colliders off and moves
 * all six buttons back to PauseBtn's position. home, restart, back and rate each wait 0.5 seconds
 * in a coroutine before acting, so the press sound is heard first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Pause_Menu_New : MonoBehaviour
{

    /// <summary>
    /// Picks which set of local offsets pause uses; the x offsets for home and fb flip sign between
    /// the two sets.
    /// </summary>
    public bool Right;
    void Start()
    {
    }
    public void close()
    {
        // Every child of PauseBtn needs a BoxCollider, or GetComponent returns null and this
        // throws.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }

        // All six tweens take 0.5 seconds and aim at PauseBtn's world position, so the buttons
        // collapse onto it together.
        GameObject.Find("rate").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("back").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("home").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("restart").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("close").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("fb").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        PressSound();
    }
    public void pause()
    {
        PressSound();
        if (Right)
        {
            // Each button moves along one local axis only, and its other coordinates stay where
            // they are.
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(-0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(-1.642f, 0.5f);
        }
        else
        {
            GameObject.Find("rate").transform.DOLocalMoveY(-3.1f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-2.11f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(1.098f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-1.09f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-4.1f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(2.14f, 0.5f);
        }
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
    }
    public void home()
    {
        PressSound();
        StartCoroutine(w_home());
    }
    public void restart()
    {
        PressSound();
        StartCoroutine(w_restart());
    }
    public void back()
    {
        PressSound();
        StartCoroutine(w_back());
    }
    public void rate()
    {
        PressSound();
        StartCoroutine(w_rate());
    }
    public void PressSound()
    {
        // Needs an AudioSource on this same object.
        GetComponent<AudioSource>().Play();
    }
    
    IEnumerator w_rate()
    {
        yield return new WaitForSeconds(0.5f);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    IEnumerator w_back()
    {
        yield return new WaitForSeconds(0.5f);

        // Loads build index 1, while w_home loads index 0 and w_restart reloads the current index.
        Application.LoadLevel(1);
    }
    IEnumerator w_restart()
    {
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(Application.loadedLevel);
    }
    IEnumerator w_home()
    {
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(0);
    }

       public void facebook()
    {
        print(FindObjectOfType<Links_Fun>().facebook);
        Application.OpenURL(FindObjectOfType<Links_Fun>().facebook);
        }
}
