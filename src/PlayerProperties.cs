using UnityEngine;
using System.Collections;
[System.Serializable]
public	class PlayerProperties : MonoBehaviour {
	
	// 1000 is full health.
	public int playerHealth = 1000;
	public GameObject AKGun;
	public GameObject RL;
	public GameObject GunMachine;
	
	// Each hit of the helicopter's bullet takes PlayerRotation.heliPower off the health.
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "HeliBullet")
			playerHealth -= PlayerRotation.heliPower;
	}
}
