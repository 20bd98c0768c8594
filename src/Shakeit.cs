/*
 * Animates making a milkshake step by step, with each step gated by GameManager.Instance.Shake.
 * Taps reach AddMilk, SelectFruit and StrartShakinMakin, and each step chains its follow-up
 * through iTween completion callbacks aimed at this object, so the state changes only when an
 * animation ends. The chosen fruit is stored in selectfruit for the blend animation and in
 * SelectedShake for later scenes. Buttons are destroyed once used, so the milk box and the plates
 * cannot start their steps twice.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the blender scene through GameManager.Instance.Shake: 0 waits for the milk box, 1 waits
/// for a fruit, 4 while the chosen fruit goes in, 2 waits for the blend tap, 3 means blending has
/// started.
/// </summary>
public class Shakeit : MonoBehaviour {

	/// <summary>
	/// Holds 1, 2 or 3 for mango, banana or strawberry once a choice is made, and 0 until then.
	/// StartBlendAnimation plays nothing for 0.
	/// </summary>
	public int selectfruit;

	// Use this for initialization
	void Start () {
		GameObject.Find ("Part1").GetComponent<Renderer> ().sortingOrder = 21;
		GameObject.Find ("Part2").GetComponent<Renderer> ().sortingOrder = 21;
		selectfruit = 0;
		GameManager.Instance.Shake = 0;
		//Point at the milk box
		iTween.MoveTo(GameObject.Find("HandIndicator"), iTween.Hash("x", 2.890946f, "y", -2.209228f, "Time", 0f, "Delay", 0f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("HandIndicator"), iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 0), "Time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
	}

	void AddMilk()
	{
		if (GameManager.Instance.Shake == 0) {
			// Destroying only the tk2dButton component keeps the box visible but stops further
			// taps from starting the pour again.
			Destroy (GameObject.Find ("MilkBox").GetComponent<tk2dButton> ()); //To remove button click
			iTween.MoveTo (GameObject.Find ("HandIndicator"), iTween.Hash ("x", 12f, "y", 0.3465313f, "Time", 0f, "Delay", 0f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("MilkBox"), iTween.Hash ("x", 1.793362f, "y", 0.3465313f, "Time", 1f, "Delay", 0f, "easetype", iTween.EaseType.linear));
			// The tilt to 40 degrees starts at 1.05 s, just after the 1 s move ends, and its
			// completion calls AddingMilk.
			iTween.RotateTo (GameObject.Find ("MilkBox"), iTween.Hash ("rotation", new Vector3 (0, 0, 40), "time", 0.5f, "Delay", 1.05f, "oncomplete", "AddingMilk", "oncompletetarget", gameObject));
			//Sound is Play
			GameObject.Find ("WindChimeSound").GetComponent<AudioSource> ().Play ();
		}
	}

	void AddingMilk()
	{
		// The splash animation plays while the splash grows to full size over 1 s, and
		// StartAddingMilk follows on completion.
		GameObject.Find ("MilkSplash").GetComponent<tk2dSpriteAnimator> ().Play ();
		//For milk inside 
		iTween.ScaleTo(GameObject.Find("MilkSplash"), iTween.Hash("scale", new Vector3 (1, 1, 0), "Time", 1f, "oncomplete", "StartAddingMilk", "oncompletetarget", gameObject));
		//Sound is Play
		GameObject.Find ("WindChimeSound").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// The fill grows over 3 s and the splash shrink waits 3 s, so the splash disappears as the
	/// fill finishes and StopAddingMilk runs.
	/// </summary>
	void StartAddingMilk()
	{
		//For milk inside 
		iTween.ScaleTo(GameObject.Find("MilkFilling"), iTween.Hash("scale", new Vector3 (1, 1, 0), "Time", 3f, "Delay", 0.00001f, "oncomplete", "StopAddingMilk", "oncompletetarget", gameObject));
		//hide it
		iTween.ScaleTo(GameObject.Find("MilkSplash"), iTween.Hash("scale", new Vector3 (0, 0, 0), "Time", 0.2f, "Delay", 3f));
	}

	void StopAddingMilk()
	{
		GameObject.Find("MilkSplash").GetComponent<tk2dSpriteAnimator> ().Stop();
		iTween.MoveTo (GameObject.Find ("MilkBox"), iTween.Hash ("x", 12, "y", 0.3465313f, "Time", 1f, "Delay", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("HandIndicator"), iTween.Hash("x", -4.169887f, "y", -1.872195f, "Time", 0f, "Delay", 0.6f, "easetype", iTween.EaseType.linear));

		// Shake becomes 1 only after the fill completes, so fruit taps before then record the
		// choice without animating it.
		GameManager.Instance.Shake = 1;
		//Sound is Play
		GameObject.Find ("WindChimeSound").GetComponent<AudioSource> ().Play ();
	}


	void SelectFruit(int select)
	{
		// Another plate tapped while the chosen fruit goes in changes nothing.
		if (GameManager.Instance.Shake == 4) return;
		// The choice is recorded in every state except 4. In states 0, 2 and 3 nothing moves,
		// though the chime still plays.
		selectfruit = select;
		GameManager.Instance.SelectedShake = select;
		if (GameManager.Instance.Shake == 1) {
			// State 4 blocks further plate taps until the chain started by RemoveButton sets Shake
			// to 2.
			GameManager.Instance.Shake = 4;
			iTween.MoveTo(GameObject.Find("HandIndicator"), iTween.Hash("x", -12f, "y", 0.3465313f, "Time", 0f, "Delay", 0f, "easetype", iTween.EaseType.linear));
			// For each fruit, the plate moves left over 1 s, and a second tween from 0.8 s carries
			// it to x ≈ -0.054. The fruit object then moves in local coordinates to (0.55, -1.29)
			// from 1 s to 1.8 s, and that move's completion calls RemoveButton.
			switch (select) {
			case 1:
				GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Mango-Shake-1"));
				//Move Mangopalte
				iTween.MoveTo (GameObject.Find ("Maplate"), iTween.Hash ("x", -1.670803f, "y", 0.26f, "Time", 1f, "Delay", 0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Maplate"), iTween.Hash ("x", -0.05383611f, "y", 0.26f, "Time", 0.5f, "Delay", 0.8f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Ma"), iTween.Hash ("x", 0.55f, "y", -1.29f, "Time", 0.8f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "RemoveButton", "oncompletetarget", gameObject));
				break;
			case 2:
				GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Banana-Shake-1"));
				//Move bananaPlate
				iTween.MoveTo (GameObject.Find ("BaPlate"), iTween.Hash ("x", -1.670803f, "y", 0.26f, "Time", 1f, "Delay", 0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("BaPlate"), iTween.Hash ("x", -0.05383611f, "y", 0.26f, "Time", 0.5f, "Delay", 0.8f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Ba"), iTween.Hash ("x", 0.55f, "y", -1.29f, "Time", 0.8f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "RemoveButton", "oncompletetarget", gameObject));
				break;
			case 3:
				GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("FruitAdd").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Strawberry-Shake-1"));
				//Move StraberryPlate
				iTween.MoveTo (GameObject.Find ("StPlate"), iTween.Hash ("x", -1.670803f, "y", 0.26f, "Time", 1f, "Delay", 0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("StPlate"), iTween.Hash ("x", -0.05383611f, "y", 0.26f, "Time", 0.5f, "Delay", 0.8f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("St"), iTween.Hash ("x", 0.55f, "y", -1.29f, "Time", 0.8f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "RemoveButton", "oncompletetarget", gameObject));
				break;
			}
		}
		//Sound is Play
		GameObject.Find ("WindChimeSound").GetComponent<AudioSource> ().Play ();
	}

	void RemoveButton()
	{
		//To remove button click
		Destroy (GameObject.Find ("Maplate").GetComponent<tk2dButton> ());
		// All three plates lose their buttons, not only the chosen one, so no second fruit can be
		// picked.
		Destroy (GameObject.Find ("StPlate").GetComponent<tk2dButton> ()); 
		Destroy (GameObject.Find ("BaPlate").GetComponent<tk2dButton> ()); 
		//To reset the rendering order of the plates
		GameObject.Find ("Maplate").GetComponent<Renderer> ().sortingOrder = 0;
		GameObject.Find ("StPlate").GetComponent<Renderer> ().sortingOrder = 0;
		GameObject.Find ("BaPlate").GetComponent<Renderer> ().sortingOrder = 0;
		//To reset the rendering order of the fruits
		GameObject.Find ("St").GetComponent<Renderer> ().sortingOrder = 0;
		GameObject.Find ("Ba").GetComponent<Renderer> ().sortingOrder = 0;
		GameObject.Find ("Ma").GetComponent<Renderer> ().sortingOrder = 0;

		//For lid
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("x", 2.51f, "y", -0.316f, "Time", 0.5f, "Delay", 0f, "easetype", iTween.EaseType.linear));
		// The lid's second move starts at 0.5 s, as the first one ends, and brings it onto the
		// blender at x ≈ 0.52.
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("x", 0.5221311f, "y", -0.316f, "Time", 0.5f, "Delay", 0.5f, "easetype", iTween.EaseType.linear));
		// The hand's zero-time jump is delayed by 1.5 s, so its completion, which calls NextStage1
		// and allows blending, comes only after the lid is in place.
		iTween.MoveTo(GameObject.Find("HandIndicator"), iTween.Hash("x", -0.2513833f, "y", -2.65162f, "Time", 0f, "Delay", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStage1", "oncompletetarget", gameObject));
	}

	void NextStage1()
	{
		//For stage2
		GameManager.Instance.Shake = 2;
	}

	void StrartShakinMakin()
	{
		// Only state 2 starts blending, and setting the state to 3 below stops a second tap from
		// restarting the shake and the sound.
		if (GameManager.Instance.Shake == 2) {
			//To hide the hand indicator
			GameObject.Find ("HandIndicator").GetComponent<Renderer>().sortingOrder = 0;
			iTween.ScaleTo (GameObject.Find ("FruitAdd"), iTween.Hash ("scale", new Vector3 (1, 1, 0), "Time", 0f, "Delay", 0.2f, "oncomplete", "StartBlendAnimation", "oncompletetarget", gameObject));
			// Both scale tweens call StartBlendAnimation on completion, at 0.2 s and at 0.4 s, so
			// it runs twice with the same clip while the milk level vanishes.
			iTween.ScaleTo (GameObject.Find ("MilkFilling"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "Time", 0f, "Delay", 0.4f, "oncomplete", "StartBlendAnimation", "oncompletetarget", gameObject));
			// The 4 s shake ends in NextScreen, which stops the fruit animation and the blender
			// sound.
			iTween.ShakePosition (GameObject.Find ("Blender"), iTween.Hash ("amount", new Vector3 (0.1f, 0.1f, 0.2f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "NextScreen", "oncompletetarget", gameObject));
			GameManager.Instance.Shake = 3;
			//Sound is Play
			GameObject.Find ("BlenderSound").GetComponent<AudioSource> ().Play ();
		}
	}

	void NextScreen()
	{
		// Particles start only when the Next button finishes its 1 s slide to x = 3.99, through
		// PlayParticles.
		GameObject.Find ("FruitAdd").GetComponent<tk2dSpriteAnimator> ().Stop ();
		//Move to click Next button
		iTween.MoveTo(GameObject.Find("NextButton"), iTween.Hash("x", 3.99f, "Time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "PlayParticles", "oncompletetarget", gameObject));
		//Sound is not Play
		GameObject.Find ("BlenderSound").GetComponent<AudioSource> ().Stop ();
	}

	void PlayParticles()
	{
		GameObject.Find ("Part1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Part2").GetComponent<ParticleSystem> ().Play ();
	}

	//For Fruit Selection
	void StartBlendAnimation()
	{
		switch (selectfruit)
		{
		case 1:
			GameObject.Find("FruitAdd").GetComponent<tk2dSpriteAnimator>().Play("MangoAnim");
			break;
		case 2:
			GameObject.Find("FruitAdd").GetComponent<tk2dSpriteAnimator>().Play("BananaAnim");
			break;
		case 3:
			GameObject.Find("FruitAdd").GetComponent<tk2dSpriteAnimator>().Play("StrawberryAnim");
			break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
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
		// Loading waits one second in PlayNow so the click sound below can be heard before the
		// scene at build index + 1 replaces this one.
		StartCoroutine("PlayNow");
		//Sound is Play
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}
}
