using UnityEngine;

/// <summary>
/// The addresses that the menus open.
/// </summary>
public class Links_Fun : MonoBehaviour
{
    public string more = "https://play.google.com/store/apps/developer?id=com.example";
    public string privacy = "https://www.example.com/privacy";
    public string facebook = "https://www.facebook.com/com.example.app";
}
