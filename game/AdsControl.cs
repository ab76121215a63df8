/*
 * A component whose Start and Update are both empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class AdsControl : MonoBehaviour {
   

	 void Start () {
		

	}
	

	void Update () {
		

	}
}
