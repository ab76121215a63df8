using UI = UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds no behaviour.
/// </summary>
public class AdsControl : UI.MonoBehaviour {
   

	 void Start () {
		

	}
	

	void Update () {
		

	}
}
