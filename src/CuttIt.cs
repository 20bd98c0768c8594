/*
 * Runs a six-step cutting scene where each tap on the lid chops the fruit under it and brings in
 * the next fruit. Start slides the mangoes to the centre and points a pulsing hand at them. Each
 * CuttFruitN lowers the lid, and iTween's completion callback then calls CuttNFruits, which lifts
 * the lid, swaps the whole-fruit sprite for its cut sprite and calls CuttNextN. CuttNextN brings
 * in the next fruit and renames the lid's ActionUp to the following cut method. After the sixth
 * fruit, particles play and the Next button slides in.
 */
using UnityEngine;
using System.Collections;

public class CuttIt : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Part1 and Part2 are raised to order 21 so the particles played in CuttNext6 draw above
		// sprites with lower orders.
		GameObject.Find ("Part1").GetComponent<Renderer> ().sortingOrder = 21;
		GameObject.Find ("Part2").GetComponent<Renderer> ().sortingOrder = 21;
		// The ping-pong loop makes the hand pulse between its starting scale and 1.1, one second
		// each way, with no end.
		iTween.ScaleTo(GameObject.Find("HandIndicator"), iTween.Hash("scale", new Vector3 (1.1f, 1.1f, 0), "Time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("Mangoes"), iTween.Hash("x", 0f, "time", 0.5f, "Delay", 0f, "easetype", iTween.EaseType.linear));
		// The 0.5 s delay matches the mangoes' 0.5 s slide, so the hand starts moving only after
		// they have arrived.
		iTween.MoveTo(GameObject.Find("HandIndicator"), iTween.Hash("x", -2.352132f, "time", 0.5f, "Delay", 0.5f, "easetype", iTween.EaseType.linear));

		StartCoroutine ("LoadAds");
	}

	IEnumerator LoadAds()
	{
		yield return new WaitForSeconds (6f);
	}

	void GoSpoon()
	{
	}

	void CuttFruit1()   //Mango
	{
		// The hand is hidden by dropping its sorting order to 0 rather than by stopping it, so its
		// looping scale tween keeps running out of sight.
		GameObject.Find ("HandIndicator").GetComponent<Renderer> ().sortingOrder = 0;
		// The lid drops to y = -0.02 in 0.5 s, and only when it lands does iTween send Cutt1Fruits
		// to this object, so the cut appears at the moment of impact.
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt1Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt1Fruits()    //Mango
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Alpha 1 shows the cut mango and alpha 0 makes the whole mangoes invisible, so the swap
		// is done by colour and no objects are created or destroyed.
		GameObject.Find ("MaCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Mangoes").GetComponent<tk2dSprite> ().color = new Color (0, 0, 0, 0);
		// CuttNext1 starts the apples moving while the lid is still rising, and both motions take
		// 0.5 s.
		CuttNext1 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext1()
	{
		iTween.MoveTo(GameObject.Find("Apples"), iTween.Hash("x", 0f, "y", 0.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		// The lid's next release now goes to CuttFruit2. This renaming is what moves the chain
		// forward, so each CuttNextN must name the cut method for the fruit it just brought in.
		GameObject.Find ("Lid").GetComponent<tk2dButton>().ActionUp = "CuttFruit2";
	}

	void CuttFruit2()    //Apple
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt2Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt2Fruits()    //Apple
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ApCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Apples").GetComponent<tk2dSprite> ().color = new Color (0 , 0 , 0, 0);
		CuttNext2 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext2()
	{
		iTween.MoveTo(GameObject.Find("Banana"), iTween.Hash("x", 0f, "y", 0.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		GameObject.Find ("Lid").GetComponent<tk2dButton>().ActionUp = "CuttFruit3";
	}

	void CuttFruit3()    //Banana
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt3Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt3Fruits()     //Banana
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("BaCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Banana").GetComponent<tk2dSprite> ().color = new Color (0 , 0 , 0, 0);
		CuttNext3 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext3()
	{
		iTween.MoveTo(GameObject.Find("Grapes"), iTween.Hash("x", 0f, "y", 0.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		GameObject.Find ("Lid").GetComponent<tk2dButton>().ActionUp = "CuttFruit4";
	}

	void CuttFruit4()      //Grapes
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt4Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt4Fruits()     //Grapes
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("GrCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Grapes").GetComponent<tk2dSprite> ().color = new Color (0 , 0 , 0, 0);
		CuttNext4 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext4()
	{
		iTween.MoveTo(GameObject.Find("Peaches"), iTween.Hash("x", 0f, "y", 0.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		GameObject.Find ("Lid").GetComponent<tk2dButton>().ActionUp = "CuttFruit5";
	}

	void CuttFruit5()      //Peaches
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt5Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt5Fruits()      //Peaches
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("PeCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Peaches").GetComponent<tk2dSprite> ().color = new Color (0 , 0 , 0, 0);
		CuttNext5 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext5()
	{
		iTween.MoveTo(GameObject.Find("Strawberry"), iTween.Hash("x", 0f, "y", 0.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		GameObject.Find ("Lid").GetComponent<tk2dButton>().ActionUp = "CuttFruit6";
	}

	void CuttFruit6()      //Strawberry
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear,  "onComplete", "Cutt6Fruits", "OnCompleteTarget", gameObject));
	}

	void Cutt6Fruits()      //Strawberry
	{
		iTween.MoveTo(GameObject.Find("Lid"), iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("StCutt").GetComponent<tk2dSprite> ().color = new Color (1 , 1 , 1, 1);
		GameObject.Find ("Strawberry").GetComponent<tk2dSprite> ().color = new Color (0 , 0 , 0, 0);
		CuttNext6 ();
		//Sound is Play
		GameObject.Find ("VegCutt").GetComponent<AudioSource> ().Play ();
	}

	void CuttNext6()
	{
		GameObject.Find ("Part1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Part2").GetComponent<ParticleSystem> ().Play ();
		// After a 1 s delay the Next button bounces to x = 3.5 over 1 s, ready for a tap that
		// calls Next.
		iTween.MoveTo(GameObject.Find("NextButton"), iTween.Hash("x", 3.5f, "Delay", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
	}

	IEnumerator PlayNow()
	{
		//For delay
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void Next()
	{
		// PlayNow waits one second before loading the scene at build index + 1, which gives the
		// click sound started below time to be heard.
		StartCoroutine("PlayNow");
		AdsHandler.Instance.ShowChartboost();
		//Sound is Play
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape, which is the back key on Android, returns to the scene one build index
			// lower.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
