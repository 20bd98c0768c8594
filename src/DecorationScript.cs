/*
 * Runs the tray decoration scene: the tray glass shows a sprite chosen from the shake picked
 * earlier, and each of four items is moved onto the tray by a tap. PutInTray swaps an item's table
 * copy for its tray copy through sorting orders and counts placements in
 * GameManager.Instance.AllSet. Update watches that count and plays the particles and brings in the
 * Next button once all four items are in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class DecorationScript : MonoBehaviour {

	void Awake () 
	{
		if (Advertisement.isSupported)
		{
			// Unity Ads is started with test mode off, and only on platforms that Advertisement
			// reports as supported.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
		else
		{
			print ("Platform not supported");
		}
	}

	// Use this for initialization
	void Start () {
		GameObject.Find ("Part1").GetComponent<Renderer> ().sortingOrder = 21;
		GameObject.Find ("Part2").GetComponent<Renderer> ().sortingOrder = 21;
		// AllSet lives on GameManager.Instance, whose SelectedShake was set in an earlier scene,
		// so it is reset here so that the count starts at zero on each visit.
		GameManager.Instance.AllSet = 0;

		// SelectedShake values 1, 2 and 3 give the sprites Tray-Glass-3, Tray-Glass-2 and
		// Tray-Glass-1. Any other value keeps the sprites already set in the scene.
		switch (GameManager.Instance.SelectedShake)
		{
		case 1:
			GameObject.Find ("Shake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Shake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-3"));
			GameObject.Find ("TrayGlass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TrayGlass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-3"));
			break;
		case 2:
			GameObject.Find ("Shake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Shake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-2"));
			GameObject.Find ("TrayGlass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TrayGlass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-2"));
			break;
		case 3:
			GameObject.Find ("Shake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Shake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-1"));
			GameObject.Find ("TrayGlass").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TrayGlass").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tray-Glass-1"));
			break;
		}
	}

	void PutInTray(int selectItem)
	{
		// Each case puts the tray copy at order 4 and the table copy at order 0. A value outside 1
		// to 4 changes nothing and adds nothing to the count, but the wind sound below still
		// plays.
		switch (selectItem)
		{
		case 1:
			//To Bring on Top and put in tray
			GameObject.Find ("TrayGlass").GetComponent<Renderer> (). sortingOrder = 4;
			GameObject.Find ("Shake").GetComponent<Renderer> (). sortingOrder = 0;//Remove it
			//When 1st item puts in tray
			GameManager.Instance.AllSet = GameManager.Instance.AllSet + 1;
			break;
		case 2:
			//To Bring on Top and put in tray
			GameObject.Find ("TraySand").GetComponent<Renderer> (). sortingOrder = 4;
			GameObject.Find ("Sand").GetComponent<Renderer> (). sortingOrder = 0; //Remove it
			GameManager.Instance.AllSet = GameManager.Instance.AllSet + 1;
			break;
		case 3:
			//To Bring on Top and put in tray
			GameObject.Find ("TraySalad").GetComponent<Renderer> (). sortingOrder = 4;
			GameObject.Find ("Salad").GetComponent<Renderer> (). sortingOrder = 0; //Remove it
			GameManager.Instance.AllSet = GameManager.Instance.AllSet + 1;
			break;
		case 4:
			//To Bring on Top and put in tray
			GameObject.Find ("TrayDates").GetComponent<Renderer> (). sortingOrder = 4;
			GameObject.Find ("Dates").GetComponent<Renderer> (). sortingOrder = 0; //Remove it
			GameManager.Instance.AllSet = GameManager.Instance.AllSet + 1;
			break;
		}
		//Sound is Play
		GameObject.Find ("WindSound").GetComponent<AudioSource> ().Play ();
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}

		// Reaching exactly 4 fires the celebration once. Setting AllSet to 5 stops Update from
		// restarting the particles and the button tween on every later frame.
		if (GameManager.Instance.AllSet == 4)
		{
			GameObject.Find ("Part1").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Part2").GetComponent<ParticleSystem> ().Play ();
			//Move to click Next button
			iTween.MoveTo(GameObject.Find("NextButton"), iTween.Hash("x", 3.5f, "Delay", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
			GameManager.Instance.AllSet = 5;
		}
	}
	IEnumerator PlayNow()
	{
		//For delay
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void Next()
	{
		StartCoroutine("PlayNow");
		//Sound is Play
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}
}
