/*
 * Holds one placed object with its type number, destroyable flag, and start position and rotation.
 * The first constructor takes the start values from the object's current transform; the second
 * takes them as given, for reloaded layouts.
 */
using UnityEngine;

public class TargetObject {
	
	public GameObject mObject;
	public int mType;
	public bool destroyable = false;
	public Vector3 startPosition;
	public Quaternion startRotation;
	
	public TargetObject(GameObject myObject, int type, bool dest){
		this.mObject = myObject;
		this.mType = type;
		this.destroyable = dest;
		this.startPosition = myObject.transform.position;
		this.startRotation = myObject.transform.rotation;
	}
	
	public TargetObject(GameObject myObject, Vector3 sPos, Quaternion sRot, int type, bool dest){
		this.mObject = myObject;
		this.mType = type;
		this.destroyable = dest;
		this.startPosition = sPos;
		this.startRotation = sRot;
	}
	
}
