using UnityEngine;
using System.Collections;
[System.Serializable]
public	class HeliInstantiate : MonoBehaviour {
	
	public GameObject apache;
	public GameObject player;
	public static bool isRotateTowardsPlayer;
	public static bool isNextBox;
	GameObject heli;
	
	public virtual void  Start (){
		heli = (GameObject)Instantiate(apache,transform.position,transform.rotation);
	}
	
	// The helicopter faces the player while it is up; once it is shot down (hidden) it no longer does.
	public virtual void  Update (){
		heli.transform.rotation = Quaternion.LookRotation(player.transform.position-heli.transform.position,Vector3.up);
		isRotateTowardsPlayer = heli.activeSelf;
	}
}
