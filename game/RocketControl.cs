/*
 * Holds a rocket at the muzzle until an activate method detaches it, records a start point and
 * gives it a forward impulse. In FREESHOOT, after flying impactDistance plus 2.5 units, it spawns
 * the impact for Globals.bulletType and disappears. In TARGETS it disappears when it nears the
 * recorded hit point or, after a miss, 50 units out with an explosion.
 */
using UnityEngine;

public class RocketControl : MonoBehaviour {

    private Vector3 startPosition;
    private ImpactController iControl;
    private bool isMoving;
    private bool missTarget;
		
	void Start () {

		iControl = GameObject.Find ("ImpactControl").GetComponent<ImpactController>();

        startPosition = transform.position;

    }

	void Update () {

        // Only a launched rocket is checked; until isMoving is set it simply rides on the muzzle.
        if(isMoving == true && Globals.gameType == GameType.FREESHOOT && Vector3.Distance(startPosition,transform.position) > Globals.impactDistance+2.5f) {
		    destroyRocket();
        } else if(Globals.gameType == GameType.TARGETS && isMoving == true) {
    		// After activateRocketExplode, startPosition holds the raycast hit point, so the
    		// distance shrinks as the rocket flies in and the rocket is removed within 3 units of
    		// it.
    		if(missTarget == false && Vector3.Distance(transform.position,startPosition) < 3f) {
    			Destroy(gameObject);
    		} else if(missTarget == true && Vector3.Distance(transform.position, startPosition) > 50f) {
    			Destroy(gameObject);
    			// A missed rocket leaves only the index 7 explosion at the point where it is
    			// removed.
    			iControl.explosiveImpactTargetMiss(transform.position);
    		}
    	}
    }

	private void destroyRocket() {
        // As with bullets, the impact sits at impactDistance along the flight direction from the
        // start, not where the rocket actually is.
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
        Destroy(gameObject);
    }

    public void activateRocket() {

        isMoving = true;
        // Unparenting keeps the launched rocket from following the gun as it turns.
        transform.parent = null;
        startPosition = transform.position;
        rigidbody.AddForce(transform.forward*100,ForceMode.Impulse);
        // The first child is switched on only once the rocket launches.
        transform.GetChild(0).gameObject.SetActive(true);

    }

    public void activateRocketMiss() {
    	isMoving = true;
    	missTarget = true;
        transform.parent = null;
        startPosition = transform.position;
        rigidbody.AddForce(transform.forward*100,ForceMode.Impulse);
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void activateRocketExplode(Vector3 pos) {
        isMoving = true;
        transform.parent = null;
        // Here the start point is the given hit position rather than the rocket's own position,
        // which changes the meaning of the TARGETS distance checks.
        startPosition = pos;
        rigidbody.AddForce(transform.forward*100,ForceMode.Impulse);
        transform.GetChild(0).gameObject.SetActive(true);
    }

}
