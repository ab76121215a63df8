/*
 * Spawns the starting weapon as a child of this object when a scene begins. On Start, if
 * Globals.sensorOption is above zero, getInitialGuns reads Globals.currentGun and picks a prefab
 * from one of five Inspector-assigned arrays. It instantiates that prefab, parents it under this
 * object's transform, and then sets Globals.gameState to LOADDATA. Globals.currentGun must
 * therefore hold the chosen gun before Start runs. When sensorOption is zero or below, nothing is
 * spawned and the game state is left as it was.
 */
using UnityEngine;

public class FSInitial_FSGame : MonoBehaviour {
    /// <summary>
    /// The switch reads this array at indices 0 through 9, so it needs at least ten prefabs,
    /// ordered AK47, GEWEHR, M4, MP40, P90, SCAR, STG, TYPE95, UMP45, WZ96. Reordering the array
    /// changes which gun each case spawns.
    /// </summary>
    public GameObject[] assaultWeapons;
    /// <summary>
    /// Needs at least ten prefabs, ordered BARRETTA, BROWNING, COLT1911, ANACONDA, DESERTEAGLE,
    /// FLINTLOCK, GLOCK18C, LUGER, P38, WIST94.
    /// </summary>
    public GameObject[] handgunWeapons;
    /// <summary>
    /// Needs at least six prefabs, ordered KEDR, MAC10, MAC11, MP5N, TEC9, UZI.
    /// </summary>
    public GameObject[] subWeapons;
    /// <summary>
    /// Needs at least five prefabs, ordered BENELLI, FNTACTICAL, GUNPACKSHOT, REMINGTON, SAWEDOFF.
    /// </summary>
    public GameObject[] shotgunWeapons;
    /// <summary>
    /// Needs at least four prefabs, ordered LAUNCHER1, LAUNCHER2, M79, RPG; index 3 also serves
    /// every gun value that no case lists.
    /// </summary>
    public GameObject[] specialWeapons;
    /// <summary>
    /// Holds the instance made by the latest call to getInitialGuns; each call overwrites it and
    /// keeps no earlier reference.
    /// </summary>
    private GameObject temp;

    private void Start() {
        // With a value of 0 or below, no gun is spawned and Globals.gameState is not set to
        // LOADDATA by this component.
        if (Globals.sensorOption > 0) {
            getInitialGuns();
        }
    }

    /// <summary>
    /// Public, so other code can call it outside Start. Each call instantiates one more child, and
    /// nothing here removes an earlier one, so two calls leave two guns under this object.
    /// </summary>
    public void getInitialGuns() {
        // Each case maps one CurrentGun value to a fixed slot in one category array. For example,
        // CurrentGun.MAC11 selects subWeapons[2].
        switch (Globals.currentGun) {
            // ASSAULT RIFLES
            case CurrentGun.AK47:
                // The clone is created at the world origin with the prefab's own rotation, then
                // parented on the next line. If a slot is unassigned, the .transform access throws
                // here. An array shorter than the index throws IndexOutOfRangeException, and the
                // LOADDATA assignment after the switch is then skipped.
                temp = (GameObject)Instantiate(assaultWeapons[0], Vector3.zero, assaultWeapons[0].transform.rotation);
                // Assigning Transform.parent keeps the clone's world pose, so its local position
                // becomes the world origin expressed relative to this object, not Vector3.zero in
                // local space.
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.GEWEHR:
                temp = (GameObject)Instantiate(assaultWeapons[1], Vector3.zero, assaultWeapons[1].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.M4:
                temp = (GameObject)Instantiate(assaultWeapons[2], Vector3.zero, assaultWeapons[2].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.MP40:
                temp = (GameObject)Instantiate(assaultWeapons[3], Vector3.zero, assaultWeapons[3].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.P90:
                temp = (GameObject)Instantiate(assaultWeapons[4], Vector3.zero, assaultWeapons[4].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.SCAR:
                temp = (GameObject)Instantiate(assaultWeapons[5], Vector3.zero, assaultWeapons[5].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.STG:
                temp = (GameObject)Instantiate(assaultWeapons[6], Vector3.zero, assaultWeapons[6].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.TYPE95:
                temp = (GameObject)Instantiate(assaultWeapons[7], Vector3.zero, assaultWeapons[7].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.UMP45:
                temp = (GameObject)Instantiate(assaultWeapons[8], Vector3.zero, assaultWeapons[8].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.WZ96:
                temp = (GameObject)Instantiate(assaultWeapons[9], Vector3.zero, assaultWeapons[9].transform.rotation);
                temp.transform.parent = this.transform;
                break;

            // HANDGUNS
            case CurrentGun.BARRETTA:
                // Handgun cases follow the same instantiate-then-parent steps as the rifle cases,
                // using handgunWeapons slots 0 to 9.
                temp = (GameObject)Instantiate(handgunWeapons[0], Vector3.zero, handgunWeapons[0].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.BROWNING:
                temp = (GameObject)Instantiate(handgunWeapons[1], Vector3.zero, handgunWeapons[1].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.COLT1911:
                temp = (GameObject)Instantiate(handgunWeapons[2], Vector3.zero, handgunWeapons[2].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.ANACONDA:
                temp = (GameObject)Instantiate(handgunWeapons[3], Vector3.zero, handgunWeapons[3].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.DESERTEAGLE:
                temp = (GameObject)Instantiate(handgunWeapons[4], Vector3.zero, handgunWeapons[4].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.FLINTLOCK:
                temp = (GameObject)Instantiate(handgunWeapons[5], Vector3.zero, handgunWeapons[5].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.GLOCK18C:
                temp = (GameObject)Instantiate(handgunWeapons[6], Vector3.zero, handgunWeapons[6].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.LUGER:
                temp = (GameObject)Instantiate(handgunWeapons[7], Vector3.zero, handgunWeapons[7].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.P38:
                temp = (GameObject)Instantiate(handgunWeapons[8], Vector3.zero, handgunWeapons[8].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.WIST94:
                temp = (GameObject)Instantiate(handgunWeapons[9], Vector3.zero, handgunWeapons[9].transform.rotation);
                temp.transform.parent = this.transform;
                break;

            // SUB-MACHINE GUNS
            case CurrentGun.KEDR:
                // Sub-machine gun cases use subWeapons slots 0 to 5.
                temp = (GameObject)Instantiate(subWeapons[0], Vector3.zero, subWeapons[0].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.MAC10:
                temp = (GameObject)Instantiate(subWeapons[1], Vector3.zero, subWeapons[1].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.MAC11:
                temp = (GameObject)Instantiate(subWeapons[2], Vector3.zero, subWeapons[2].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.MP5N:
                temp = (GameObject)Instantiate(subWeapons[3], Vector3.zero, subWeapons[3].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.TEC9:
                temp = (GameObject)Instantiate(subWeapons[4], Vector3.zero, subWeapons[4].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.UZI:
                temp = (GameObject)Instantiate(subWeapons[5], Vector3.zero, subWeapons[5].transform.rotation);
                temp.transform.parent = this.transform;
                break;

            // SHOTGUNS
            case CurrentGun.BENELLI:
                // Shotgun cases use shotgunWeapons slots 0 to 4.
                temp = (GameObject)Instantiate(shotgunWeapons[0], Vector3.zero, shotgunWeapons[0].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.FNTACTICAL:
                temp = (GameObject)Instantiate(shotgunWeapons[1], Vector3.zero, shotgunWeapons[1].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.GUNPACKSHOT:
                temp = (GameObject)Instantiate(shotgunWeapons[2], Vector3.zero, shotgunWeapons[2].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.REMINGTON:
                temp = (GameObject)Instantiate(shotgunWeapons[3], Vector3.zero, shotgunWeapons[3].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.SAWEDOFF:
                temp = (GameObject)Instantiate(shotgunWeapons[4], Vector3.zero, shotgunWeapons[4].transform.rotation);
                temp.transform.parent = this.transform;
                break;

            // SPECIAL AMMO
            case CurrentGun.LAUNCHER1:
                // The launcher cases use specialWeapons slots 0 to 2.
                temp = (GameObject)Instantiate(specialWeapons[0], Vector3.zero, specialWeapons[0].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.LAUNCHER2:
                temp = (GameObject)Instantiate(specialWeapons[1], Vector3.zero, specialWeapons[1].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.M79:
                temp = (GameObject)Instantiate(specialWeapons[2], Vector3.zero, specialWeapons[2].transform.rotation);
                temp.transform.parent = this.transform;
                break;
            case CurrentGun.RPG:
            // RPG shares this branch with default, so any CurrentGun value without its own case
            // spawns specialWeapons[3]. A newly added gun that has not been given a case will
            // therefore appear as the RPG prefab rather than raising an error.
            default:
                temp = (GameObject)Instantiate(specialWeapons[3], Vector3.zero, specialWeapons[3].transform.rotation);
                temp.transform.parent = this.transform;
                break;
        }

        // Finished setting the specific guns.
        Globals.gameState = GameState.LOADDATA;
    }
}
