/*
 * Plays one-shot sound clips at a given world position, each method reading a fixed slot of the
 * sounds array and doing nothing while Globals.muteAudio is set.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	/// <summary>
	/// Must hold at least seven clips, since slots 0 through 6 are read.
	/// </summary>
	public AudioClip[] sounds;
	
	public void handgunShot(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[0], pos);}}
	public void submachineShot(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[1], pos);}}
	public void rifleShot(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[2], pos);}}
	public void shotgunShot(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[3], pos);}}
	public void specialShot(Vector3 pos) {
        if (!Globals.muteAudio)
        {
            // Slot 4 is shared with RPGShot; any other current gun gets slot 5.
            if (Globals.currentGun == CurrentGun.RPG) { AudioSource.PlayClipAtPoint(sounds[4], pos); }
            else { AudioSource.PlayClipAtPoint(sounds[5], pos); }
        }
    }
	public void RPGShot(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[4], pos);}}
	public void reloadClip(Vector3 pos) {if (!Globals.muteAudio){AudioSource.PlayClipAtPoint(sounds[6], pos);}}
}
