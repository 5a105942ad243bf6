/*
 * Draws the title screen with immediate-mode GUI. It offers music and sound toggles kept as
 * "True"/"False" strings in PlayerPrefs, a mission button that loads scene index 1, and two
 * external link buttons. Escape toggles a quit dialog. Start normalises both preferences, then
 * loads every GUIStyle background and texture from Resources. Update shows the stored best level
 * and keeps MenuAudio's active state in step with MusicOn.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public	class MainMenu : MonoBehaviour {

	bool isPause;
	public GUIStyle missionBtn;
	public GUIStyle musicOnText;
	public GUIStyle musicOffText;
	public GUIStyle texShare;
	public GUIStyle texApp;
	public GUIStyle texSoundOn;
	public GUIStyle texSoundOff;
	
	Texture texTitle;
	Texture texBG;
	Texture texQuitBG;
	public GUIStyle texQuit;
	public GUIStyle texNo;
  	public GUIText bestscoreLabel;
	/// <summary>
	/// Static, so it is shared by every instance and is not reset by this class on load; Escape
	/// toggles it and the No button clears it.
	/// </summary>
	public static bool isQuit = false;
	public GUISkin mySkin;
	
	public Share shareClass;
	float SW, SH;
	public int playerHealth;
	
	public virtual void  Start (){
		// Screen size is read once here, so the button rects do not follow later resolution or
		// orientation changes. Unity allows no Screen call in a constructor.
		SW = Screen.width; SH = Screen.height;
		 // A missing key reads as an empty string, so anything other than "False" is stored as
		 // "True" and both settings default to on.
		 if(PlayerPrefs.GetString("MusicOn") == "False"){
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("MusicOn","True");	
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("SoundOn") == "False"){
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("SoundOn","True");	
			PlayerPrefs.Save();
		}
		
		LoadMyResources();
	}
	
	
	public virtual void  OnEnable (){
	}
	
	
	public virtual void  OnApplicationPause ( bool paused  ){
	
	}
	
	public GameObject MenuAudio;
	
	public virtual void  Update (){
		// A missing Highscore key reads as 0, giving "My Best : Level 0".
		bestscoreLabel.text =("My Best : Level "+ PlayerPrefs.GetInt("Highscore"));
		
		if(Input.GetKeyDown("escape"))
			isQuit = !isQuit;
		
		
		// After Start only "True" or "False" is stored, so exactly one of these two checks applies
		// each frame.
		if(PlayerPrefs.GetString("MusicOn") == "True")
			MenuAudio.gameObject.SetActive(true);
		
		if(PlayerPrefs.GetString("MusicOn") == "False")
			MenuAudio.gameObject.SetActive(false);
	}
	
	public virtual void  OnGUI (){
		GUI.skin=mySkin;
		
		// Every rect is a fraction of the screen size read in Start. At 1920x1080 this title is at
		// (192, 108) and is 1536x324.
		GUI.DrawTexture(new Rect(SW*0.1f,SH*0.1f,SW*0.8f,SH*0.3f),texTitle);
			if(!isQuit){
				if(PlayerPrefs.GetString("MusicOn") == "True"){
					// At 1920x1080 this button sits at x=1305.6, y=756 and is 268.8x162. A click
					// flips the stored value, so the next frame draws the other style and Update
					// switches MenuAudio.
					if(GUI.Button(new Rect(SW-SW*0.32f,SH*0.7f,SW*0.14f,SH*0.15f), "",musicOnText)){
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
					}
				}else{
					if(GUI.Button(new Rect(SW-SW*0.32f,SH*0.7f,SW*0.14f,SH*0.15f), "",musicOffText)){
						PlayerPrefs.SetString("MusicOn","True");
						PlayerPrefs.Save();
					}
				}
				
				if(PlayerPrefs.GetString("SoundOn") == "True"){	
					if(GUI.Button(new Rect(SW-SW*0.47f,SH*0.7f,SW*0.14f,SH*0.15f),"",texSoundOn)){
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
					}
				}else{
					if(GUI.Button(new Rect(SW-SW*0.47f,SH*0.7f,SW*0.14f,SH*0.15f),"",texSoundOff)){
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
					}
				}
				
				
					if(GUI.Button(new Rect(SW*0.38f,SH*0.5f,SW*0.25f,SH*0.15f),"",missionBtn)){
						// The coroutine only starts the handheld activity indicator; the level
						// load is requested straight after in the same click.
						StartCoroutine(Load());
						Application.LoadLevel(1);
					}
					
				if(GUI.Button(new Rect(SW*0.19f,SH*0.7f,SW*0.14f,SH*0.15f), "",texApp))
					Application.OpenURL("https://play.google.com/store/apps/developer?id=galdarix");
				
				if(GUI.Button(new Rect(SW*0.34f,SH*0.7f,SW*0.14f,SH*0.15f), "",texShare))
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalralin.gunship.gunner.extreme");
					
			}else{
				// Quit and No sit side by side at 0.6 of the screen height inside this panel.
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texQuitBG);
				 // Application.Quit does nothing when run in the editor.
				 if(GUI.Button(new Rect(SW*0.26f,SH*0.3f+SH*0.3f,SW*0.13f,SH*0.15f), "",texQuit))
					Application.Quit();	
					
				 if(GUI.Button(new Rect(SW*0.26f+SW*0.34f,SH*0.3f+SH*0.3f,SW*0.15f,SH*0.13f), "",texNo))
					isQuit = false;
			}
		
		
	}
	
	public virtual void  LoadMyResources (){
		// Hover and active share the same texture. A missing or non-texture path gives null
		// through "as", leaving that state with no background.
		missionBtn.normal.background= Resources.Load("GunShip/missionBtn") as Texture2D;
		missionBtn.hover.background = Resources.Load("GunShip/missionBtn1") as Texture2D;
		missionBtn.active.background = Resources.Load("GunShip/missionBtn1") as Texture2D;
		musicOnText.normal.background= Resources.Load("GunShip/musicOn",typeof(Texture))as Texture2D;
		musicOffText.normal.background= Resources.Load("GunShip/musicOff",typeof(Texture)) as Texture2D;
		texShare.normal.background =Resources.Load("GunShip/texShare") as Texture2D;
		texShare.hover.background = Resources.Load("GunShip/texShare1") as Texture2D;
		texShare.active.background = Resources.Load("GunShip/texShare1") as Texture2D;
		
		texApp.normal.background =Resources.Load("GunShip/texApp")as Texture2D;
		texApp.hover.background =  Resources.Load("GunShip/texApp1") as Texture2D;
		texApp.active.background =  Resources.Load("GunShip/texApp1") as Texture2D;
		texSoundOn.normal.background= Resources.Load("GunShip/texSoundOn",typeof(Texture)) as Texture2D;
		texSoundOff.normal.background= Resources.Load("GunShip/texSoundOff",typeof(Texture)) as Texture2D;
		texTitle = Resources.Load("GunShip/texTitle",typeof(Texture)) as Texture;
		texBG = Resources.Load("GunShip/texBG",typeof(Texture)) as Texture;
		texQuitBG = Resources.Load("GunShip/texQuit",typeof(Texture)) as Texture;
		texQuit.normal.background = Resources.Load("GunShip/exit") as Texture2D;
		texQuit.hover.background = Resources.Load("GunShip/exit-selector") as Texture2D;
		texQuit.active.background = Resources.Load("GunShip/exit-selector") as Texture2D;
		texNo.normal.background = Resources.Load("GunShip/no") as Texture2D;
		texNo.hover.background = Resources.Load("GunShip/no-selector") as Texture2D;
		texNo.active.background = Resources.Load("GunShip/no-selector") as Texture2D;
	}
	
	public virtual IEnumerator  Load (){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
