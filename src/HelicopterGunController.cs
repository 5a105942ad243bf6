/*
 * Spins the helicopter's two rotors every frame and, after a start delay, fires while
 * HeliInstantiate.isRotateTowardsPlayer is set. It fires by launching one reused bullet object in
 * two-second cycles. The static isWait flag blocks firing until Start's delay ends. The static
 * isFire flag lets only one Fire coroutine run at a time. Both flags are shared by every instance
 * of this class.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public	class HelicopterGunController : MonoBehaviour {
		
	public GameObject backFan;
	public GameObject topfan;
	public float wingsSpeed=1000;
	public GameObject heliMuzzelFlash;
	public GameObject prefebgunBullet;
	public GameObject gunBullet;
	public static bool isWait;
 	public static  bool isFire=true;
	public int waitTime ;
	public GameObject targetPoint;
	
	// The statics outlive a level load, so each new helicopter clears them; it opens fire waitTime
	// seconds after it appears.
	public virtual IEnumerator  Start (){
		isWait=false;
		isFire=true;
		yield return new WaitForSeconds(waitTime);
		isWait=true;
	}
	
	public virtual void  Update (){
		// Each rotor turns wingsSpeed degrees per second about its own axis; with 1000 at 60 fps
		// that is about 16.7 degrees a frame.
		backFan.transform.Rotate(wingsSpeed*Time.deltaTime,0,0);
		topfan.transform.Rotate(0,0,wingsSpeed*Time.deltaTime);
		
		if(HeliInstantiate.isRotateTowardsPlayer && isWait){
			this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") =="False"){
				this.transform.Find("Gun/muzzleFlash/HeliGunSound").gameObject.SetActive(false);
			}
			// Fire clears isFire on its first step, so Update starts no second coroutine until the
			// current two-second shot has finished.
			if(isFire)
				StartCoroutine(Fire());
		}
		
		if(!HeliInstantiate.isRotateTowardsPlayer)
			this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
		
	}
	
	public virtual IEnumerator  Fire (){
		isFire=false;
		prefebgunBullet.SetActive(true);
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint.transform.position-prefebgunBullet.gameObject.transform.position,Vector3.up);
		prefebgunBullet.transform.rotation =Quaternion.Slerp(prefebgunBullet.transform.rotation,targetRotation,Time.deltaTime*2);
		// The force is along the helicopter's forward axis, not the bullet's new rotation, so the
		// partial Slerp above only changes how the bullet is oriented.
		prefebgunBullet.GetComponent<Rigidbody>().AddForce(this.transform.TransformDirection(Vector3.forward * 50000));
		yield return new WaitForSeconds(2);
		prefebgunBullet.SetActive(false);
		// The bullet is parked 5 units above the muzzle flash while inactive, ready for the next
		// cycle.
		prefebgunBullet.transform.position=heliMuzzelFlash.transform.position+new Vector3(0,5,0);
		isFire=true;
	}
}
