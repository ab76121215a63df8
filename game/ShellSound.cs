using UnityEngine;

public class ShellSound : MonoBehaviour {
	
	public AudioClip shellSound;
	private int count;
	
	void OnCollisionEnter(Collision other){
		// count rises only when a sound plays, so a muted impact leaves later impacts still able
		// to play.
		if(count == 0) //lets the sound play once per shell
			if(!Globals.muteAudio){
				AudioSource.PlayClipAtPoint(shellSound, other.transform.position);
				count++;
			}
	}
}
