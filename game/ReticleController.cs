/*
 * Once at start, moves the reticle along its local z axis to the impact distance plus a fixed 2.4,
 * keeping its x and y.
 */
using UnityEngine;

public class ReticleController : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        Vector3 position = new Vector3(transform.localPosition.x, transform.localPosition.y, Globals.impactDistance);
        
        position.z += 2.4f;

        transform.localPosition = position;
	}
}
