/*
 * Spawns impact effects from one prefab array, choosing the prefab by impact kind (hole,
 * explosive, blood, smile) and by Globals.gunType. Each method returns the instance it spawned, so
 * callers can parent it to what was hit. SPECIAL guns also spawn the shared effect at index 7. Gun
 * types with no case, such as SNIPER, spawn nothing and return null.
 */
using UnityEngine;

public class ImpactController : MonoBehaviour {

    /// <summary>
    /// Index layout: holes 0 to 3, explosive first layer 4 to 7 and second layer 16 to 19, blood 8
    /// to 11, smile 12 to 15. Each group is ordered semi or handgun, auto, shotgun, special, so the
    /// array needs at least 20 entries.
    /// </summary>
    public GameObject[] impacts;
	
    /// <summary>
    /// Every spawn uses the prefab's own rotation, so the hit position is the only thing taken from
    /// the caller.
    /// </summary>
    public GameObject holeImpact(Vector3 pos) {

        switch (Globals.gunType) {

            case GunType.SEMI :
            case GunType.HANDGUN :
                return Instantiate(impacts[0], pos,impacts[0].transform.rotation) as GameObject;

            case GunType.AUTO:
                return Instantiate(impacts[1], pos,impacts[1].transform.rotation) as GameObject;

            case GunType.SHOTGUN:
                return  Instantiate(impacts[2], pos,impacts[2].transform.rotation) as GameObject;

            case GunType.SPECIAL:
                // For SPECIAL the shared index 7 effect is spawned at the same point first, and
                // only the second object is returned.
                Instantiate(impacts[7], pos,impacts[7].transform.rotation);
                return  Instantiate(impacts[3], pos,impacts[3].transform.rotation) as GameObject;

            default :
                return null;

        }
    }

	/// <summary>
	/// Spawns only the index 7 effect, whatever the gun type, for a rocket that missed; it returns
	/// nothing.
	/// </summary>
	public void explosiveImpactTargetMiss(Vector3 pos) {
	                 Instantiate(impacts[7], pos, impacts[7].transform.rotation);
	}

    /// <summary>
    /// Each case spawns two objects, a first layer from 4 to 7 and a second from 16 to 19, and
    /// returns only the second, so only that one is parented by callers.
    /// </summary>
    public GameObject explosiveImpact(Vector3 pos) {

        switch (Globals.gunType) {

            case GunType.SEMI :
            case GunType.HANDGUN :
                Instantiate(impacts[4], pos,impacts[4].transform.rotation);
                 return Instantiate(impacts[16], pos,impacts[16].transform.rotation) as GameObject;

            case GunType.AUTO:
                Instantiate(impacts[5], pos,impacts[5].transform.rotation);
                return Instantiate(impacts[17], pos,impacts[17].transform.rotation) as GameObject;

            case GunType.SHOTGUN:
                Instantiate(impacts[6], pos,impacts[6].transform.rotation);
                return Instantiate(impacts[18], pos,impacts[18].transform.rotation) as GameObject;
	
	       case GunType.SPECIAL:
                Instantiate(impacts[7], pos,impacts[7].transform.rotation);
                return  Instantiate(impacts[19], pos,impacts[19].transform.rotation) as GameObject;

            default :
                return null;

        }
    }

    /// <summary>
    /// Blood prefabs are 8 to 11, in the same gun order as the holes.
    /// </summary>
    public GameObject bloodImpact(Vector3 pos) {

        switch (Globals.gunType) {

            case GunType.SEMI :
            case GunType.HANDGUN :
                return Instantiate(impacts[8], pos,impacts[8].transform.rotation) as GameObject ;

            case GunType.AUTO:
                return Instantiate(impacts[9], pos,impacts[9].transform.rotation) as GameObject;

            case GunType.SHOTGUN:
                return Instantiate(impacts[10], pos,impacts[10].transform.rotation) as GameObject;

            case GunType.SPECIAL:
                Instantiate(impacts[7], pos,impacts[7].transform.rotation);
                return  Instantiate(impacts[11], pos,impacts[11].transform.rotation) as GameObject;

            default :
                return null;

        }
    }

    /// <summary>
    /// Smile prefabs are 12 to 15, in the same gun order as the holes.
    /// </summary>
    public GameObject smileImpact(Vector3 pos) {

        switch (Globals.gunType) {

            case GunType.SEMI :
            case GunType.HANDGUN :
                return Instantiate(impacts[12], pos,impacts[12].transform.rotation) as GameObject;

            case GunType.AUTO:
                return Instantiate(impacts[13], pos,impacts[13].transform.rotation) as GameObject;

            case GunType.SHOTGUN:
                return Instantiate(impacts[14], pos,impacts[14].transform.rotation) as GameObject;

            case GunType.SPECIAL:
                Instantiate(impacts[7], pos,impacts[7].transform.rotation);
                return  Instantiate(impacts[15], pos,impacts[15].transform.rotation) as GameObject;

            default :
                return null;

        }
    }

		
}
