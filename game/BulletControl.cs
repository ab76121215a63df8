/*
 * Pushes the bullet forward with one impulse at start. Once it is more than Globals.impactDistance
 * plus 2.5 units from its start, it spawns the impact for Globals.bulletType through the
 * ImpactControl object and destroys itself.
 */
using UnityEngine;

public class BulletControl : MonoBehaviour {
	
	private Vector3 startPosition;
	private ImpactController iControl;
	 void Start () {

		iControl = GameObject.Find ("ImpactControl").GetComponent<ImpactController>();

		startPosition = transform.position;
		rigidbody.AddForce(transform.forward*250,ForceMode.Impulse);
	}
	

	void Update () {

		if(Vector3.Distance(startPosition,transform.position) > Globals.impactDistance+2.5f) {
			destroyBullet();
		}
	}

	private void destroyBullet() {
		// The impact goes at impactDistance along the current forward direction from the start,
		// not at the bullet's own position, which is already farther on.
		Vector3 tempPos = startPosition+transform.forward*Globals.impactDistance;

		switch(Globals.bulletType) {
			case BulletType.BLOOD :
					iControl.bloodImpact(tempPos);
				break;

			case BulletType.EXPLOSIVE :
					iControl.explosiveImpact(tempPos);
				break;

			case BulletType.NORMAL :
					iControl.holeImpact(tempPos);
				break;

			case BulletType.SMILE :
					iControl.smileImpact(tempPos);
				break;
		}
		// A bullet type outside the four cases spawns no impact but is still destroyed.
		Destroy(gameObject);
	}
}
