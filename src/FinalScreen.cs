/*
 * Shows the finished drink. Start picks the glass sprite from GameManager.Instance.SelectedShake
 * and shows a Unity ad if one is ready. The buttons replay, rate or return home, and the scene
 * changes come after a one-second pause that lets the click sound play.
 */
using UnityEngine;
using System.Collections; using UnityEngine.Advertisements;

public class FinalScreen : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GameObject.Find ("Chand").GetComponent<Renderer> ().sortingOrder = 21;
		// Values 1, 2 and 3 map to the mango, banana and strawberry glass sprites, the same
		// numbering the blender scene stores. Any other value leaves the glass unchanged.
		switch (GameManager.Instance.SelectedShake)
		{
		case 1:
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Glass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Mango-Glass"));
			break;
		case 2:
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Glass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Banana-Glass"));
			break;
		case 3:
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Glass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Straberry-Glass"));
			break;
		}
		// A null placement asks Advertisement for its default placement, and nothing is shown if
		// no ad is ready yet.
		if (Advertisement.IsReady(null))
		{
			Advertisement.Show(null, null);
		}
	}

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	IEnumerator RePlayNow()
	{
		//For delay
		yield return new WaitForSeconds(1);
		// Replay jumps to build index 1, whereas HomeNow loads index 0.
		Application.LoadLevel(1);
	}

	void RePlay()
	{
		StartCoroutine("RePlayNow");
		//Sound is Play
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}

	void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zaltavel.iftaar.party");
	}

	IEnumerator HomeNow()
	{
		//For delay
		yield return new WaitForSeconds(1);
		Application.LoadLevel(0);
	}

	void Home()
	{
		StartCoroutine("HomeNow");
		//Sound is Play
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}
}
