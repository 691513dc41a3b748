using UnityEngine;

public class BgSoundScript : MonoBehaviour
{	
	void Start ()
	{	
		// Keeps this object, and its music, alive across scene loads.
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
