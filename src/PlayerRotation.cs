/*
 * Runs a touch-driven gunship's weapons and its immediate-mode HUD: OnGUI draws the crosshair, the
 * weapon and fire buttons, the health bar and the pause and game-over panels, and it reads touches
 * on the fire area. A touch on that area with the gun selected spawns muzzle flames and starts
 * CameraJerk; with the rocket launcher selected it starts CameraJerk when rockets remain and the
 * DFireTime gate has passed. CameraJerk spawns projectiles, plays sounds and starts checkHit,
 * which raycasts from the screen centre into the static hit and reacts by collider tag, through
 * the heliNNHit counters or through delayed rocket explosions. Update handles Escape pausing and,
 * at zero health, drops the weapon and pauses. Start must run before OnGUI, because it reads the
 * screen size and loads the textures OnGUI draws.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerRotation : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlamePos2;
	public GameObject gunFireFlame;
	/// <summary>
	/// Holds the latest rocket instance; checkHit's rocket branch destroys whatever this references
	/// once its wait ends.
	/// </summary>
	private GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject enemyFirePos;
	public GameObject gunBullet;
	private GameObject prefebgunBullet;
	private GameObject prefebgunBullet2;
	private GameObject explosion;
	public GameObject wayPoint;
	private Vector2 touchDeltaPosition;
	
	//declaration
	object y,
	x;
	/// <summary>
	/// Static and written only by the rocket branch of checkHit, which sets it to 10 on a
	/// helicopter kill.
	/// </summary>
	public static int heliPower = 25;
	public float speed = .8f;
	int playerGunBurst = 30;
	int DplayerGunBurst = 8;
	/// <summary>
	/// Rockets left before a reload; CameraJerk decrements it and ReloadWeapon resets it to 1, so
	/// with this value every rocket triggers a reload.
	/// </summary>
	int rlGunBurst = 1;
	int timeReload;
	int DtimeReload;
	int countReload = 90;
	/// <summary>
	/// Total rockets left: the RL button is ignored at zero, and a fire touch at zero only plays
	/// the empty sound.
	/// </summary>
	int counterRL = 2;
	/// <summary>
	/// A whole-second deadline: each rocket touch sets it to the integer part of Time.time plus
	/// one.
	/// </summary>
	int DFireTime;
	/// <summary>
	/// Gun hits left per helicopter, indexed 0 to 14 in the order of the tags Heli11 through
	/// Heli55; it needs at least 15 entries.
	/// </summary>
	public int[] gunheliPower;
	
	public static float rotationSpeed = 130;
	/// <summary>
	/// Static and shared by every checkHit call, so a later raycast overwrites it. The rocket
	/// branch, which waits before it acts, works on its own copy.
	/// </summary>
	public static RaycastHit hit;
	
	/// <summary>
	/// While true, OnGUI skips the weapon and fire controls and Update skips the weapon and death
	/// checks.
	/// </summary>
	public bool isPause;
	bool isRL;
	public static bool isRocketFire;
	/// <summary>
	/// Cleared when a touch lies in rectFire during this OnGUI pass; it picks the pressed fire
	/// texture and is reset once drawn.
	/// </summary>
	bool istexFire = true;
	bool isAdsPause = true;
	//----------------------------------------------------------------//
	//GUI TEXT
	
	public GUIText uiText;
	//---------------------------------------------------------------//
	//PlayerProperties reference
	//---------------------------------------------------------------//
	public PlayerProperties SPlayerProperties;
	//---------------------------------------------------------------//	
	//---------------------------------------------------------------//
	//SOUNDS   
	//---------------------------------------------------------------//
	public AudioClip ReloadSound, FireSound, TTFireSound, EmptyBurstSound, RLFireSound, 
	woodSound, metalSound, Bomb;
	
	
	//---------------------------------------------------------------//
	//FOR 3G DEVICE SUPPORT : SCREEN RES, GUI SKIN, FONT, IDEA2
	//---------------------------------------------------------------//
	// Read in Start: Unity allows no Screen call while it constructs a script.
	float SW, SH;
	
	public GUISkin guiSkin;
	public GUIStyle texPause;
	Texture texFire, texFire1;
	public GUIStyle texRL;
	public GUIStyle texSecGun;
	Texture targetPointer;
	Texture clockBG, clockFG, btnPower;
	
	public GUIStyle texResume, texRestart, texMenu;
	Texture texBG, texBGPause, texBGOver;
	public float clockFGMaxWidth;
	public float currentHealth;
	float startTime;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	
	public GameObject cameraPos;
	public Vector3 cameraVec;
	/// <summary>
	/// SelWeapon holds one of these two codes, or 0 after death, when changeWeapon shows neither
	/// weapon.
	/// </summary>
	public int WEAPON_GUN = 1, WEAPON_RL = 2;
	public int SelWeapon = 2;
	/// <summary>
	/// Touch positions are measured from the bottom-left, so y = SH*0.1 here sits near the bottom
	/// of the screen, where OnGUI draws the fire texture from a top-left y of SH*0.7. At 1280x720
	/// the area spans x 1109.36 to 1264.88 and y 72 to 227.52.
	/// </summary>
	Rect rectFire;
	public CharacterController character;
	public GameObject interstitial;

//-------------------------------------------------------------------//
//START FUNCTION 
//-------------------------------------------------------------------//
public virtual void Start () 
{	SW = Screen.width; SH = Screen.height;
		// Overrides the inspector default of WEAPON_RL so that each level starts on the gun.
		SelWeapon = WEAPON_GUN;
		rectFire = new Rect(SW-SH*0.237f,SH-SH*0.9f,SH*0.216f,SH*0.216f);
		cameraVec = cameraPos.transform.position;
		// The interstitial stays hidden until a pause shows it.
		interstitial.SetActive(false);
		// Must come before the next lines, which read clockFG.width from a texture that only
		// loadResources assigns.
		loadResources();
		startTime = 10f;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		// Health bar size comes from the screen height; at SH = 720 the width is (int)239.04 =
		// 239.
		btnHealthWidth = (int)(SH*0.332f); btnHealthHeight = (int)(SH*0.043f);
		btnHealthX = (int)(SH*0.02f); btnHealthY = (int)(SH*0.02f);
		// Initialization of the GUI.skin, GUI.Style fonts
			guiSkin.customStyles[0].fontSize = (int)(SH*0.035f);
			guiSkin.customStyles[1].fontSize = (int)(SH*0.055f);
			guiSkin.customStyles[2].fontSize = (int)(SW*0.05f);
}
//-------------------------------------------------------------------//
//LOAD RESOURCES 
//------------------------------------------------------------------//
public virtual void loadResources()
{
	// Each button style takes its plain texture as normal and the matching "1" texture for both
	// hover and active.
	texPause.normal.background = (Texture2D) Resources.Load("GunShip/texPause");
	texPause.hover.background = (Texture2D) Resources.Load("GunShip/texPause1");
	texPause.active.background = (Texture2D) Resources.Load("GunShip/texPause1");
	
	texFire = (Texture)Resources.Load("GunShip/texFire",typeof(Texture));
	texFire1 = (Texture)Resources.Load("GunShip/texFire1",typeof(Texture));

	texRL.normal.background = (Texture2D) Resources.Load("GunShip/texRL");
	texRL.hover.background = (Texture2D) Resources.Load("GunShip/texRL1");
	texRL.active.background = (Texture2D) Resources.Load("GunShip/texRL1");

	texSecGun.normal.background = (Texture2D) Resources.Load("GunShip/texSecGun");
	texSecGun.hover.background = (Texture2D) Resources.Load("GunShip/texSecGun1");
	texSecGun.active.background = (Texture2D) Resources.Load("GunShip/texSecGun1");

	targetPointer = (Texture) Resources.Load("GunShip/targetPointer",typeof(Texture));
	clockBG = (Texture) Resources.Load("GunShip/clockBG",typeof(Texture));
	// Loaded from the Resources root, not from the GunShip folder like the rest.
	clockFG = (Texture) Resources.Load("clockFG",typeof(Texture));
	
	texResume.normal.background = (Texture2D) Resources.Load("GunShip/texResume");
	texResume.hover.background = (Texture2D) Resources.Load("GunShip/texResume1");
	texResume.active.background = (Texture2D) Resources.Load("GunShip/texResume1");

	texRestart.normal.background = (Texture2D) Resources.Load("GunShip/texRestart");
	texRestart.hover.background = (Texture2D) Resources.Load("GunShip/texRestart1");
	texRestart.active.background = (Texture2D) Resources.Load("GunShip/texRestart1");
	
	texMenu.normal.background = (Texture2D) Resources.Load("GunShip/texMenu");
	texMenu.hover.background = (Texture2D) Resources.Load("GunShip/texMenu1");
	texMenu.active.background = (Texture2D) Resources.Load("GunShip/texMenu1");

	texBG = (Texture) Resources.Load("GunShip/texBG",typeof(Texture));
	
	texBGPause = (Texture) Resources.Load("GunShip/game-paused-bg",typeof(Texture));
	
	texBGOver = (Texture) Resources.Load("GunShip/game-over-bg",typeof(Texture));

}
//-------------------------------------------------------------------//
//UPDATE FUNCTION 
//-------------------------------------------------------------------// 	

public virtual void Update()
{
		Transform Cmtransform = GameObject.Find("Main Camera").transform;
		//pause input
		if(Input.GetKeyDown(KeyCode.Escape))
		{	
			if(!isPause)
				isPause = true;
			interstitial.SetActive(true);	
			if(wayPoint.activeSelf)
				wayPoint.SetActive(false);
		}
		//if not pause we can get input

		if(!isPause)
		{	
			
			if(!SPlayerProperties.AKGun.GetComponent<Animation>().isPlaying && SelWeapon == WEAPON_GUN)
			{
				Vector3 pos = character.transform.position;
				pos.y = character.transform.position.y+0f;
				character.transform.position = pos;
			}
			// Death takes SelWeapon to 0, so changeWeapon hides both weapons, and pausing stops
			// further input here.
			if(SPlayerProperties.playerHealth <= 0)

			{
				if(wayPoint.activeSelf)
					wayPoint.SetActive(false);
				SelWeapon = 0;
				changeWeapon();
				isPause = true;
			}
		}
}
//-------------------------------------------------------------------//
//OnGUI 
//-------------------------------------------------------------------//	
public virtual void OnGUI()
{	
	GUI.skin = guiSkin;
	// The crosshair is drawn at half size, offset from the screen centre by a third-ish of the
	// texture's size.
	if(SPlayerProperties.playerHealth > 0)
		GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f,SH/2-targetPointer.height/3.4f,targetPointer.width*1/2,targetPointer.height*1/2),targetPointer);
	// The game-over panel replaces the crosshair once health reaches zero.
	if(SPlayerProperties.playerHealth <=0)
	{	GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texBGOver);
		if(GUI.Button(new Rect(SW*0.30f,SH*0.5f,SW*0.13f,SH*0.15f),"",texRestart))
		{
			// StartCoroutine runs Load up to its first yield at once, so the activity indicator
			// starts before LoadLevel(1) reloads the game scene; the Menu button loads scene 0.
			StartCoroutine(Load());
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect(SW*0.57f,SH*0.5f,SW*0.13f,SH*0.15f),"",texMenu))
		{
			StartCoroutine(Load());
			Application.LoadLevel(0);
		}
	}
	
	if(!isPause)
	{	
		// Re-enables the spawned Apache's audio whenever play is running and it is off.
		if(GameObject.Find("Apache(Clone)") && !GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled)
			GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = true;
		// The RL button only switches weapon while counterRL is above zero.
		if(GUI.Button(new Rect(SW*0.020f,SH*0.203f,SW*0.11f,SH*0.080f),"",texRL))
		{	if(counterRL > 0)
			{	SelWeapon = WEAPON_RL;
				changeWeapon();
			}
		}
		if(GUI.Button(new Rect(SW*0.020f,SH*0.320f,SW*0.11f,SH*0.080f),"",texSecGun))
		{	
			
			SelWeapon = WEAPON_GUN;
			changeWeapon();
		}
		
		// Every touch in or out of rectFire overwrites istexFire, so the pressed look follows the
		// last touch checked.
		for(int i = 0; i < Input.touchCount;i++)
			if(rectFire.Contains(Input.GetTouch(i).position)&&Input.touchCount>0)
			{	
				istexFire = false;		
				if(SelWeapon == WEAPON_GUN)
				{	
					// Shots are gated by the gun's Animation: CameraJerk plays "Fire", and no new
					// shot starts until it ends.
					if(Time.time > timeReload && !SPlayerProperties.AKGun.GetComponent<Animation>().isPlaying)
					{
						{	
							GameObject flame = (GameObject)Instantiate(gunFireFlame,gunFireFlamePos.transform.position ,gunFireFlamePos.transform.rotation);
							// The second flame takes its rotation from the first flame's position
							// object.
							GameObject flame2 = (GameObject)Instantiate(gunFireFlame,gunFireFlamePos2.transform.position ,gunFireFlamePos.transform.rotation);
							Destroy(flame,0.1f);
							Destroy(flame2,0.1f);
						
							StartCoroutine(CameraJerk());
						}
					}
				}
				// Rocket touches go through DFireTime: a touch at 3.7 s sets it to 4, so the next
				// one passes after 4.0 s, only 0.3 s later.
				if(SelWeapon == WEAPON_RL)
				{	if(counterRL <= 0) //cannot use RL
					{ 
						if(Time.time > DFireTime) //RL noti
						{	DFireTime = (int)Time.time + 1;
							// Sound plays only when the "SoundOn" preference holds the exact
							// string "True"; the same check recurs below.
							if(PlayerPrefs.GetString("SoundOn") == "True")
								AudioSource.PlayClipAtPoint(EmptyBurstSound,transform.position);
						}
					}
					else if(counterRL > 0)//can use RL
					{	if(Time.time > DFireTime)
						{	DFireTime = (int)Time.time + 1; 
							StartCoroutine(CameraJerk());
						}
					}
				}
			}
			else istexFire = true;
		// The pressed texture is drawn 5 pixels up and left and at 0.236 instead of 0.216 of SH,
		// so it looks enlarged.
		if(!istexFire)
		{	istexFire = true;
			GUI.DrawTexture(new Rect(SW-SH*0.237f-5,SH*0.7f-5,SH*0.236f,SH*0.236f),texFire1);
		}
		else
			GUI.DrawTexture(new Rect(SW-SH*0.237f,SH*0.7f,SH*0.216f,SH*0.216f),texFire);
	}
	//Pause condition
	if(SPlayerProperties.playerHealth > 0 && !isPause)
		if(GUI.Button(new Rect(SW-SH*0.15f,SH*0.02f,SH*0.15f,SH*0.108f),"",texPause))
		{	isPause = true;
			interstitial.SetActive(true);		
			wayPoint.SetActive(false);
		}
			//Stage Health
	float healthBarWidth;
	// A health of 1000, set by a Health pickup in checkHit, is drawn as a full bar. At SH = 720
	// that is 239 / 1.2 = 199.17 pixels, while a health of 500 gives 0.5 * 239 / 1.23 = 97.15.
	if(SPlayerProperties.playerHealth == 1000)
		{currentHealth = 100; healthBarWidth = ((currentHealth/100) * btnHealthWidth)/1.2f;}
	else {
		currentHealth = SPlayerProperties.playerHealth;
		healthBarWidth = ((currentHealth / 1000) * btnHealthWidth)/1.23f;
	}
	GUI.DrawTexture(new Rect(SW*0.038f,btnHealthY+btnHealthY*1.8f,healthBarWidth,btnHealthHeight-btnHealthHeight*1.6f),clockFG);
	GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
	// The pause panel is hidden while HeliInstantiate.isNextBox is set, even when paused.
	if(isPause && SPlayerProperties.playerHealth > 0 && !HeliInstantiate.isNextBox)
	{	if(isAdsPause)
			isAdsPause = false;
		GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texBGPause);
		
		if(GUI.Button(new Rect(SW*0.41f,SH*0.40f,SW*0.20f,SH*0.215f),"",texResume))
		{
			// Resume reverses what pausing did: it hides the interstitial, shows the waypoint
			// again and sets the "HideBanner" preference to 1.
			isPause = false;
			interstitial.SetActive(false);		
			isAdsPause = true;
			wayPoint.SetActive(true);
			PlayerPrefs.SetInt("HideBanner",1);
		}
		if(GUI.Button(new Rect(SW*0.30f,SH*0.58f,SW*0.14f,SH*0.15f),"",texRestart))
		{
			StartCoroutine(Load());
			Application.LoadLevel(1);
			isAdsPause = true;
			PlayerPrefs.SetInt("HideBanner",1);
		}
		if(GUI.Button(new Rect(SW*0.57f,SH*0.58f,SW*0.14f,SH*0.15f),"",texMenu))
		{
			StartCoroutine(Load());
			Application.LoadLevel(0);
			isAdsPause = true;
		}
	}
}
			
	//Camera fire
public virtual IEnumerator CameraJerk()
{
			// Both barrels spawn a bullet pushed by 20000 along this object's local forward axis;
			// each bullet is removed after 1 s.
			if(SelWeapon == WEAPON_GUN)
			{	prefebgunBullet = (GameObject)Instantiate(gunBullet,gunFireFlamePos.transform.position,Quaternion.identity);
				prefebgunBullet2 = (GameObject)Instantiate(gunBullet,gunFireFlamePos2.transform.position,Quaternion.identity);
				prefebgunBullet.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
				prefebgunBullet2.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
				Destroy(prefebgunBullet,1);
				Destroy(prefebgunBullet2,1);			
				
				
				
				// This animation is what OnGUI and Update check through isPlaying to pace gun
				// fire.
				SPlayerProperties.AKGun.GetComponent<Animation>().Play("Fire");			
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{	GetComponent<AudioSource>().clip = FireSound;
					GetComponent<AudioSource>().Play();
				}
				// The raycast is separate from the bullets: hits are decided by checkHit, not by
				// the bullet objects.
				StartCoroutine(checkHit());
				Vector3 pos = character.transform.position;
				// Sets the character's height to this object's height plus 0.05 with each shot.
				pos.y = transform.position.y+0.05f;
				character.transform.position = pos;
			}
			if(SelWeapon == WEAPON_RL)
			{	prefebRLPartical.gameObject.SetActive(true);
				// The rocket is cloned at the template's own place and pushed by 5000 forward, and
				// it lives at most 4 s.
				prefebRL = (GameObject)Instantiate(rlRocket,rlRocket.transform.position,rlRocket.transform.rotation);
				prefebRL.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,5000)));
				Destroy(prefebRL,4);
				if(rlGunBurst > 0)
				{	StartCoroutine(checkHit());
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{	AudioSource.PlayClipAtPoint(RLFireSound,transform.position);
					}
					//GunSound
					Vector3 pos = character.transform.position;
					pos.y = transform.position.y+0.05f;
					character.transform.position = pos;
					rlGunBurst--;
					counterRL--;
				}
				// With counterRL = 2 and rlGunBurst = 1, the first rocket leaves 0 and 1; the
				// reload hides the template for 1 s and then shows it. The second rocket leaves 0
				// and 0, so after that wait the check below hides the template for good.
				if(rlGunBurst <= 0)
				{	rlRocket.gameObject.SetActive(false);
					ReloadWeapon();
					yield return new WaitForSeconds(1);
					rlRocket.gameObject.SetActive(true);
				}
				if(counterRL == 0)
				{
					rlRocket.gameObject.SetActive(false);
				}
			}
}
					//check hit raycast
public virtual IEnumerator checkHit()
{	Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
	// If nothing is hit, no effect spawns.
	if(Physics.Raycast(ray, out hit))
	{	RaycastHit rocketHit = hit;
		// Gun hits act at once, by tag: effects on scenery, a health pickup, or one counter step
		// for a tagged helicopter. Any other tag does nothing.
		if(SelWeapon == WEAPON_GUN)

		{	if(hit.collider.tag == "Container")
			{	GameObject metalEffect = (GameObject)Instantiate(prefebMetal,hit.point,transform.rotation);		
				if(PlayerPrefs.GetString("SoundOn") == "True")
					AudioSource.PlayClipAtPoint(metalSound,transform.position);		
				Destroy(metalEffect,0.25f);
			}
			else if(hit.collider.tag == "Health")
			{	hit.collider.gameObject.SetActive(false);
				SPlayerProperties.playerHealth = 1000;
			}
			else if(hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject")
			{	GameObject woodEffect = (GameObject)Instantiate(prefebWood,hit.point,transform.rotation);
				Destroy(woodEffect,0.75f);
			}
			else if(hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged")
			{	GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain,hit.point,transform.rotation);
				Destroy(terrainEffect,0.75f);
			}
			else if(hit.collider.tag == "Heli11")
			{	heli11Hit();
			}
			else if(hit.collider.tag == "Heli21")
			{	heli21Hit();
			}
			else if(hit.collider.tag == "Heli22")
			{	heli22Hit();
			}
			else if(hit.collider.tag == "Heli31")
			{	heli31Hit();
			}
			else if(hit.collider.tag == "Heli32")
			{	heli32Hit();
			}
			else if(hit.collider.tag == "Heli33")
			{	heli33Hit();
			}
			else if(hit.collider.tag == "Heli41")
			{	heli41Hit();
			}
			else if(hit.collider.tag == "Heli42")
			{	heli42Hit();
			}
			else if(hit.collider.tag == "Heli43")
			{	heli43Hit();
			}
			else if(hit.collider.tag == "Heli44")
			{	heli44Hit();
			}
			else if(hit.collider.tag == "Heli51")
			{	heli51Hit();
			}
			else if(hit.collider.tag == "Heli52")
			{	heli52Hit();
			}
			else if(hit.collider.tag == "Heli53")
			{	heli53Hit();
			}
			else if(hit.collider.tag == "Heli54")
			{	heli54Hit();
			}
			else if(hit.collider.tag == "Heli55")
			{	heli55Hit();
			}
		}
		// A rocket on any helicopter tag kills it outright after 0.5 s, without reading
		// gunheliPower. A Container explodes after 1 s, 10 units along world z. Tower or Terrain
		// explode after 0.5 s, and other tags get no explosion.
		if(SelWeapon == WEAPON_RL)
		{	if(hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || 
				hit.collider.tag == "Heli22" || hit.collider.tag == "Heli31" || 
				hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" || 
				hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || 
				hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" || 
				hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || 
				hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" || 
				hit.collider.tag == "Heli55")
			{	yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate(prefabExplosion,rocketHit.point,transform.rotation);
				Destroy(explosion,2);
				Destroy(prefebRL,1);	
				// Uses rocketHit so that the target hidden is the one struck when the rocket
				// fired.
				rocketHit.collider.gameObject.SetActive(false);
				heliPower = 10;
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
				}
			}
			else if(hit.collider.tag == "Container")
			{	yield return new WaitForSeconds(1);
				explosion = (GameObject)Instantiate(prefabExplosion,rocketHit.point + new Vector3(0,0,10),transform.rotation);
				Destroy(explosion,2);
				Destroy(prefebRL,1);	
			}
			else if(hit.collider.tag == "Tower" || hit.collider.tag == "Terrain")
			{	yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate(prefabExplosion,rocketHit.point,transform.rotation);
				Destroy(explosion,2);
				Destroy(prefebRL,1);	
			}		
		}
	}
}
//Weapon change
	public virtual void changeWeapon()
	{	
		// Both weapons are hidden first, so at most one is shown afterwards.
		SPlayerProperties.RL.SetActive(false);
		SPlayerProperties.GunMachine.SetActive(false);
		isRL = false;
		if(SelWeapon == WEAPON_RL)
		{	isRL = true;
			SPlayerProperties.RL.SetActive(true);
		}
		// The gun model only returns when Time.time has passed timeReload.
		if(SelWeapon == WEAPON_GUN && Time.time > timeReload)
			SPlayerProperties.GunMachine.SetActive(true);
		
	}
	
//Restart Load Level
public virtual IEnumerator Load()
{	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator();
yield return new WaitForSeconds(0);
}
	/// <summary>
	/// The helicopter explodes only when its count reaches exactly 0. It reads the static hit,
	/// which is safe here only because checkHit calls it before any yield.
	/// </summary>
	public virtual void heli11Hit()
	{	gunheliPower[0] -= 1;
		if(gunheliPower[0] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps as heli11Hit, on gunheliPower[1].
	/// </summary>
	public virtual void heli21Hit()
	{	gunheliPower[1] -= 1;
		if(gunheliPower[1] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps on gunheliPower[2].
	/// </summary>
	public virtual void heli22Hit()
	{	gunheliPower[2] -= 1;
		if(gunheliPower[2] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps on gunheliPower[3].
	/// </summary>
	public virtual void heli31Hit()
	{	gunheliPower[3] -= 1;
		if(gunheliPower[3] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli32Hit()
	{	gunheliPower[4] -= 1;
		if(gunheliPower[4] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli33Hit()
	{	gunheliPower[5] -= 1;
		if(gunheliPower[5] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps on gunheliPower[6], the first of the Heli4x tags.
	/// </summary>
	public virtual void heli41Hit()
	{	gunheliPower[6] -= 1;
		if(gunheliPower[6] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli42Hit()
	{	gunheliPower[7] -= 1;
		if(gunheliPower[7] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli43Hit()
	{	gunheliPower[8] -= 1;
		if(gunheliPower[8] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli44Hit()
	{	gunheliPower[9] -= 1;
		if(gunheliPower[9] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps on gunheliPower[10], the first of the Heli5x tags.
	/// </summary>
	public virtual void heli51Hit()
	{	gunheliPower[10] -= 1;
		if(gunheliPower[10] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli52Hit()
	{	gunheliPower[11] -= 1;
		if(gunheliPower[11] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli53Hit()
	{	gunheliPower[12] -= 1;
		if(gunheliPower[12] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	public virtual void heli54Hit()
	{	gunheliPower[13] -= 1;
		if(gunheliPower[13] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Same steps on gunheliPower[14], the last index the tag chain uses.
	/// </summary>
	public virtual void heli55Hit()
	{	gunheliPower[14] -= 1;
		if(gunheliPower[14] == 0)
		{	explosion = (GameObject)Instantiate(prefabExplosion,hit.point,transform.rotation);
			Destroy(explosion,2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{	AudioSource.PlayClipAtPoint(Bomb,transform.position);
			}
		}
	}
	/// <summary>
	/// Only the rocket launcher reloads here: its muzzle particle is switched off and one rocket is
	/// allowed again, while counterRL keeps its value.
	/// </summary>
	public virtual void ReloadWeapon()
	{	if(SelWeapon == WEAPON_RL)
		{	prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}
	}
		
	public virtual void Main ()
	{	}
}
