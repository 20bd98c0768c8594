/*
 * Runs a step-by-step sandwich-making scene as a state machine kept in the shared GameManager
 * singleton. PreGamePlay counts the bread steps (0 to 3), and GamePlay counts the cooking and
 * layering steps (0 to 12). BreadCheck, CallOnce and StoveOn gate steps that share a counter
 * value. Most handlers check the current step, then change sprites, sorting orders and iTween
 * motions, play a sound and advance a counter, so a call at the wrong step changes nothing.
 * Chained iTween oncomplete callbacks (PlayParticles, addtogame, ChangePatty) advance the state
 * only when an animation ends, and Update shows the Next button once GamePlay reaches 11.
 */
using UnityEngine;
using System.Collections;

public class ToastMaker : MonoBehaviour {
	
void Start () {

	// Resetting the shared counters and flags puts the scene at its first step: the bread handlers
	// start from PreGamePlay 0 and the cooking handlers from GamePlay 0.
	GameManager.Instance.GamePlay = 0;
	GameManager.Instance.PreGamePlay = 0;
	GameManager.Instance.BreadCheck=false;
	GameManager.Instance.CallOnce = false;
	// StoveOn is cleared when TurnOnFire lights the stove, so the stove lights only once.
	GameManager.Instance.StoveOn = true;


	
	// Orders 20 and 21 draw the oil particles and the two end-of-level particle systems above
	// sprites that use lower orders.
	GameObject.Find("OilParticle").GetComponent<Renderer>().sortingOrder = 20;	
	
	GameObject.Find("Part1").GetComponent<Renderer>().sortingOrder = 21;
	GameObject.Find("Part2").GetComponent<Renderer>().sortingOrder = 21;
	
	
	
	iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",0.93f,"y",0.8373917f,"Time",1f,"Delay",0.0f,"easetype",iTween.EaseType.linear));
	// The ScaleTo loops in ping-pong, so the pointer keeps pulsing while later MoveTo calls move
	// it from target to target.
	iTween.ScaleTo(GameObject.Find("HandIndicator"), iTween.Hash("scale", new Vector3(1,1,0), "Time",1f,"easetype",iTween.EaseType.easeOutBounce,"looptype", iTween.LoopType.pingPong ));


StartCoroutine ("LoadAds");
}

IEnumerator LoadAds(){
	yield return new WaitForSeconds (6f);
}
/// <summary>
/// Handles two toasting stages. With PreGamePlay 2 the first slice rises, and CallOnce makes the
/// pointer move and the advance to PreGamePlay 3 happen a single time. With BreadCheck set and
/// GamePlay 10 the second slice rises; that branch changes no state, so repeated calls replay the
/// motion and sound.
/// </summary>
void ToastIt(){
	if((!GameManager.Instance.BreadCheck)&&(GameManager.Instance.PreGamePlay==2)) {
			
		
		iTween.MoveTo(GameObject.Find("Bread1"),iTween.Hash("y",1.438839f,"Time",1f,"easetype",iTween.EaseType.linear));
		if(!GameManager.Instance.CallOnce){	
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-2.934266f,"y",1.50f,"Time",1f,"easetype",iTween.EaseType.linear));
			
			GameManager.Instance.CallOnce = true;
			GameManager.Instance.PreGamePlay = 3; 
			}
			GameObject.Find("ToastSound").GetComponent<AudioSource>().Play();
	}
	
	
	
	if(GameManager.Instance.BreadCheck&&GameManager.Instance.GamePlay==10){
		
		iTween.MoveTo(GameObject.Find("Bread2"),iTween.Hash("y",1.438839f,"Time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-2.934266f,"y",1.55f,"Time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("ToastSound").GetComponent<AudioSource>().Play();	
	
	}
	
	
}




/// <summary>
/// BottomToast works once, after the toast step (PreGamePlay 3) and before the stove is lit.
/// </summary>
void BottomToast(){
	if((!GameManager.Instance.BreadCheck)&&(GameManager.Instance.PreGamePlay==3)&&(GameManager.Instance.StoveOn)){
		
		GameObject.Find("ToastBottom").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ToastBottom").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Bottom-Bread"));
		
		
		GameObject.Find("Bread1").GetComponent<Renderer>().sortingOrder = 0;
		// A zero-time MoveTo to y 12 moves Bread1 away at once and order 0 lowers it, leaving the
		// ToastBottom sprite to show the toasted slice.
		iTween.MoveTo(GameObject.Find("Bread1"),iTween.Hash("y",12f,"Time",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",3.738f,"y",-1.74f,"Delay",0f,"easetype",iTween.EaseType.linear));
		
		// Setting BreadCheck is what lets TurnOnFire light the stove, and the same flag stops this
		// block from running a second time.
		GameManager.Instance.BreadCheck = true;
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
	}
}





void AddSomeOil(){
	
	// GamePlay stays at 1 until addtogame runs, about four seconds later, so a repeat call in that
	// window restarts the oil tweens and the sound.
	if(GameManager.Instance.GamePlay ==1){
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",12f,"y",-1.965578f,"Delay",0f,"easetype",iTween.EaseType.linear));

		iTween.MoveTo(GameObject.Find("Oil"),iTween.Hash("x",1.514563f,"y",-1.471973f,"Time",1.0f,"easetype",iTween.EaseType.linear));
		// The bottle starts to tilt after a 0.5 s delay and turns for 0.5 s, so oncomplete calls
		// PlayParticles on this object about 1 s after the call.
		iTween.RotateTo(GameObject.Find("Oil"),iTween.Hash("rotation",new Vector3(0,0,297),"Delay",0.5f,"time",0.5f,"oncomplete",
			"PlayParticles","oncompletetarget",this.gameObject));
		
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
	}
}

/// <summary>
/// Every tween here is timed by a delay from the same moment. The bottle leaves at 2.5 s, the pan
/// oil grows from 0.5 s to 2 s, and the pointer move that starts at 2 s calls addtogame when it
/// ends.
/// </summary>
void PlayParticles(){
	
	GameObject.Find("OilParticle").GetComponent<ParticleSystem>().Play();
	iTween.MoveTo(GameObject.Find("Oil"),iTween.Hash("x",12f,"y",-1.471973f,"Delay",2.5f,"Time",0f,"easetype",iTween.EaseType.linear));
	
	
	iTween.ScaleTo(GameObject.Find("PaneOil"), iTween.Hash("scale", new Vector3(1,1,0), "Time",1.5f,"Delay",0.5f,"easetype",iTween.EaseType.linear));
	
	iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-2.010338f,"y",-1.965578f,"Delay",2f,"easetype",iTween.EaseType.linear,"oncomplete",
		"addtogame","oncompletetarget",this.gameObject));
}

void addtogame(){
	Debug.Log("addtoGame");
	// GamePlay 2 is the value that ChangeLayer case 1, the cheese step, waits for.
	GameManager.Instance.GamePlay =2;
	
}


/// <summary>
/// Maps a layer number to the step it needs: 1 cheese (GamePlay 2 to 3), 2 leaves (3 to 4), 4
/// cucumber (5 to 6), 5 ketchup (6 to 7), 6 onion (7 to 8), 7 tomato (8 to 9) and 8 top bread (10
/// to 11, also needing BreadCheck). There is no case 3, and an unmatched number changes nothing.
/// The moves from 4 to 5 and from 9 to 10 come from ChangePatty and SW2.
/// </summary>
void ChangeLayer(int select){
	switch(select){
		
		
	case 1:
		//Cheese Layering
		if(GameManager.Instance.GamePlay==2){
		
			GameObject.Find("CheesePlate").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("CheesePlate").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Plate"));
			GameObject.Find("CheeseLayer").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("CheeseLayer").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cheese"));
			GameManager.Instance.GamePlay =3;
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-2.010338f,"y",-0.98f,"Delay",0f,"easetype",iTween.EaseType.linear));
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		
		
		break;
	case 2:
		//Leaves Layering
		if(GameManager.Instance.GamePlay==3){
			GameObject.Find("LeafPlate").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("LeafPlate").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Plate"));
			GameObject.Find("Leafs").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Leafs").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Salad"));
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",2.04549f,"y",-0.728f,"Delay",0f,"easetype",iTween.EaseType.linear));
			
			
			// Drag is added to the Spoon only here, once the leaves are laid, ahead of the
			// GamePlay 4 spoon step in GoSpoon.
			GameObject.Find("Spoon").AddComponent<Drag>();
			
			
			GameManager.Instance.GamePlay =4;
			
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		break;
	case 4:
		//Cucumber Layering
		if(GameManager.Instance.GamePlay==5){
			GameObject.Find("CucumberPlate").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("CucumberPlate").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Plate"));
			GameObject.Find("CucumberLayer").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("CucumberLayer").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cucumber"));
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-0.54f,"y",-1.41f,"Delay",0f,"easetype",iTween.EaseType.linear));
			GameManager.Instance.GamePlay =6;
		}
		break;
	case 5:
		
		//ketchup Layering
		if(GameManager.Instance.GamePlay==6){
			GameObject.Find("ketchupSplash").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ketchupSplash").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Ketchup"));
			GameManager.Instance.GamePlay =7;
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-3.368f,"y",-2.81f,"Delay",0f,"easetype",iTween.EaseType.linear));
			GameObject.Find("KetchupBotle").GetComponent<Renderer>().sortingOrder = 0;
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		break;
	case 6:
		//Onion Layering
		if(GameManager.Instance.GamePlay==7){
			GameObject.Find("OnionPlate").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("OnionPlate").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Plate"));
			GameObject.Find("OnionPiece").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("OnionPiece").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Onion"));
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-1.89f,"y",-2.81f,"Delay",0f,"easetype",iTween.EaseType.linear));
			GameManager.Instance.GamePlay =8;
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		break;
	case 7:
		// Tomatto LAyering
		if(GameManager.Instance.GamePlay==8){	
			
			GameObject.Find("TomattooPlate").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TomattooPlate").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Plate"));
			GameObject.Find("tomattoPiece").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tomattoPiece").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tomato"));	
			
			iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",0.01f,"y",0.8373917f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
				Debug.Log("This is the time");
			
			// Setting BreadCheck again is what ToastIt's second branch and case 8 need for the top
			// slice.
			GameManager.Instance.BreadCheck= true;
			
			GameManager.Instance.GamePlay =9;
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		break;
	case 8:
		if(GameManager.Instance.BreadCheck&&GameManager.Instance.GamePlay==10){
			GameObject.Find("ToastTop").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ToastTop").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Top-Bread"));
			
			GameObject.Find("Bread2").GetComponent<Renderer>().sortingOrder = 0;
			iTween.MoveTo(GameObject.Find("Bread2"),iTween.Hash("y",12f,"Time",0f,"easetype",iTween.EaseType.linear));
			
			
			// Clearing BreadCheck and moving to 11 stops both this case and ToastIt's second
			// branch from running again; Update reacts to 11.
			GameManager.Instance.BreadCheck = false;
			
			GameManager.Instance.GamePlay =11;
			
			GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		}
		break;	
	}
}
//Turns the stove on, or switches it off, depending on the GamePlay step and the StoveOn flag

void TurnOnFire(){
	// The stove lights once BottomToast has set BreadCheck. Clearing StoveOn below stops a second
	// lighting after the tomato step sets BreadCheck again, and the oil step comes next.
	if((GameManager.Instance.StoveOn)&&(GameManager.Instance.BreadCheck)){
		GameObject.Find("Fire").GetComponent<tk2dSpriteAnimator>().Play();
		
		
		
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",3.738f,"y",1.25f,"Delay",0f,"easetype",iTween.EaseType.linear));
		// GamePlay 1 opens the oil step in AddSomeOil. The second check below then sees StoveOn
		// false but GamePlay 1, so the same call does not put the fire out.
		GameManager.Instance.GamePlay =1;
		GameManager.Instance.BreadCheck = false;
		GameManager.Instance.StoveOn = false;
		
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		
	}

	// Once the stove is lit and the patty cooked, a tap puts the fire out.
	if((!GameManager.Instance.StoveOn)&&(GameManager.Instance.GamePlay >4)){
		
		// This block changes no state, so any later call with GamePlay above 4 repeats the stop
		// and the sound.
		GameObject.Find("Fire").GetComponent<Renderer>().sortingOrder = 0;
		
		GameObject.Find("Fire").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
	}
	
}
	// Back To MainMenu
	void Update(){
		
			if (Input.GetKeyDown (KeyCode.Escape)){
				// Escape loads the scene one build index below this one.
				Application.LoadLevel(Application.loadedLevel-1);

			}
		if(GameManager.Instance.GamePlay ==11){
			GameObject.Find("HandIndicator").GetComponent<Renderer>().sortingOrder = 0;	
			iTween.MoveTo(GameObject.Find("NextButton"),iTween.Hash("x",4.05f,"Time",1.0f,"easetype",iTween.EaseType.linear));
			GameObject.Find("Part1").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Part2").GetComponent<ParticleSystem>().Play();
			Debug.Log ("NextTime");
			// Moving straight to 12 makes this finishing block run on a single frame only.
			GameManager.Instance.GamePlay =12;
		}
	}

/// <summary>
/// Waits one second, then loads the scene one build index above this one.
/// </summary>
IEnumerator PlayNow(){
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (Application.loadedLevel + 1);
}

void Next(){
		StartCoroutine("PlayNow");
		// The delayed load is already started before the interstitial call, so the scene change is
		// scheduled whatever that call does.
		AdsHandler.Instance.ShowAdmobInterstitial();
	GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
}





//When Player Presses the Spoon if its Next Level..
void GoSpoon(){
	if(GameManager.Instance.GamePlay==4){
		
		
		
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",12.0f,"y",0.8373917f,"Time",0f,"Delay",0f,"easetype",iTween.EaseType.linear));
		
		
		
		
		
		// Removing the Spoon's tk2dButton stops it from being pressed again while the nine-second
		// sequence runs with GamePlay still at 4.
		Destroy(GameObject.Find("Spoon").GetComponent<tk2dButton>());
		
		// These tweens all start at once and are ordered by delay. The spoon reaches the pan by 1
		// s, patty and spoon move from 1 s to 3 s, the patty flips to -180 degrees at 3.5 s and
		// back at 4.5 s, and both move on from 8 s to 9 s.
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x",2.255491f,"y",-0.6729281f,"Time",1f,"Delay",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("PattyInPlate"),iTween.Hash("x",2.807453f,"y",-1.930225f,"Time",2.0f,"Delay",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x",3.64f,"y",-1.752262f,"Time",2f,"Delay",1.0f,"easetype",iTween.EaseType.linear));
		
		iTween.RotateTo(GameObject.Find("PattyInPlate"),iTween.Hash("rotation",new Vector3(0,0,-180),"Delay",3.5f,"time",1.0f));
		iTween.RotateTo(GameObject.Find("PattyInPlate"),iTween.Hash("rotation",new Vector3(0,0,0),"Delay",4.5f,"time",1.0f));
		iTween.MoveTo(GameObject.Find("PattyInPlate"),iTween.Hash("x",-3.125615f,"y",-1.180674f,"Time",1f,"Delay",8.0f,"easetype",iTween.EaseType.linear));
		
		// Only this last tween's oncomplete calls ChangePatty, so GamePlay 5 arrives about 9 s
		// after the call.
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x",-2.293068f,"y",-1.002711f,"Time",1f,"Delay",8f,"easetype",iTween.EaseType.linear,
			"oncomplete","ChangePatty","oncompletetarget",this.gameObject));
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
	}
}

/// <summary>
/// Ends the spoon step: the spoon and the moving patty drop to order 0, the Petty sprite shows the
/// patty, and GamePlay 5 opens the cucumber layer and the fire shut-off in TurnOnFire.
/// </summary>
void ChangePatty(){
	GameObject.Find("Spoon").GetComponent<Renderer>().sortingOrder = 0;
	GameObject.Find("PattyInPlate").GetComponent<Renderer>().sortingOrder = 0;
	
	GameObject.Find("Petty").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Petty").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Patti"));
	
	iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-4.446841f,"y",-2.819f,"Time",0f,"Delay",0f,"easetype",iTween.EaseType.linear));
	
	GameManager.Instance.GamePlay =5;
	GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
}

/// <summary>
/// Has no step check; each call removes the packet's button and sets PreGamePlay to 1, which
/// Sandwich1 waits for.
/// </summary>
void BreadOut(){
	iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",0.01f,"y",0.8373917f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
	
	Destroy(GameObject.Find("BreadPacket").GetComponent<tk2dButton>());
	GameObject.Find("BreadPacket1").GetComponent<Renderer>().sortingOrder = 3;
	GameObject.Find("BreadPacket2").GetComponent<Renderer>().sortingOrder = 3;
GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	GameManager.Instance.PreGamePlay = 1;
}

void Sandwich1(){
	
	// Opens one packet half: BreadPacket2 loses its button and drops to order 0 while
	// BreadPacket22 rises to order 14 and slides up. PreGamePlay 2 then lets ToastIt toast the
	// first slice.
	if(GameManager.Instance.PreGamePlay ==1) {
		
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-3.1f,"y",0.8373917f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
		
		Destroy(GameObject.Find("BreadPacket2").GetComponent<tk2dButton>());
		GameObject.Find("BreadPacket2").GetComponent<Renderer>().sortingOrder = 0;
		GameObject.Find("BreadPacket22").GetComponent<Renderer>().sortingOrder = 14;
		iTween.MoveTo(GameObject.Find("BreadPacket22"),iTween.Hash("y",0.966f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
		GameManager.Instance.PreGamePlay = 2;
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
		
	}
}

void SW2(){
	// Works like Sandwich1 for the other packet half, gated on GamePlay 9 from the tomato layer.
	// GamePlay 10 opens the second toasting in ToastIt and the top bread in ChangeLayer case 8.
	if(GameManager.Instance.GamePlay ==9) {
		iTween.MoveTo(GameObject.Find("HandIndicator"),iTween.Hash("x",-3.1f,"y",0.8373917f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
		
		
		Destroy(GameObject.Find("BreadPacket1").GetComponent<tk2dButton>());
		GameObject.Find("BreadPacket1").GetComponent<Renderer>().sortingOrder = 0;
		GameObject.Find("BreadPacket11").GetComponent<Renderer>().sortingOrder = 14;
		iTween.MoveTo(GameObject.Find("BreadPacket11"),iTween.Hash("y",0.966f,"Time",1.0f,"Delay",0f,"easetype",iTween.EaseType.linear));
		
		GameManager.Instance.GamePlay =10;
		GameObject.Find("WindChimeSound").GetComponent<AudioSource>().Play();
	}
	}
}
