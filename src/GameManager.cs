using UnityEngine;

/// <summary>
/// Holds the counters and flags that the levels share. It is made on first use, on an object that
/// is kept across scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
    static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("GameManager").AddComponent<GameManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    // Scene1: lambs loaded into the truck.
    public int i1, i2, i3, i4, i5, i6;

    // Scene6: the piece the knife cuts next.
    public int piece_number;

    // Scene3: the machine's run and the belt's stop.
    public int button, slidermover;

    // Scene4: frames the machine has stood over the zone, and whether "next" was brought.
    public int CountRay, Raycast, CountRay1, Raycast1;

    // LastScene: boxes loaded.
    public int a, b, c, d, e, f;
}
