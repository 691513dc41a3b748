/*
 * Starts the menu music and looping button animations, and handles play, more-games and privacy
 * presses.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
        // With -1 loops and Yoyo, the button rocks between its start rotation and -1.5 degrees on
        // z forever.
        GameObject.Find("privacy").transform.DORotate(new Vector3(0 , 0, -1.5f), 0.3f).SetLoops(-1,LoopType.Yoyo);
        GameObject.Find("moregames").transform.DORotate(new Vector3(0, 0, -1.5f), 0.3f).SetLoops(-1, LoopType.Yoyo);
        GameObject.Find("play").transform.DOScale(new Vector2(1.3f, 1.3f), 0.3f).SetLoops(-1, LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void play()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        StartCoroutine("play_cor");
    }
    IEnumerator play_cor()
    {
        // The 1-second wait lets the click sound play before the scene changes.
        yield return new WaitForSeconds(1f); 
        Application.LoadLevel("Scene1");
    }
    void moregames()
    {

        // FindObjectOfType returns null when no active Links_Fun exists, and reading the field
        // then throws.
        Application.OpenURL(FindObjectOfType<Links_Fun>().more);
    }
    void privacy()
    {

        Application.OpenURL(FindObjectOfType<Links_Fun>().privacy);
    }
}
