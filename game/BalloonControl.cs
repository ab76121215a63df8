using UnityEngine;

public class BalloonControl : MonoBehaviour {
	private float speed = 4.0f;
	private float ceiling = 50;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Rises four units per second and is removed once above height 50.
		transform.Translate (Vector3.up * speed * Time.deltaTime);
		if (transform.position.y > ceiling){
			Destroy (gameObject);
		}
	}
	
	public void destroyObject(){
		Destroy (gameObject);
	}
}
