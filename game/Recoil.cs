using UnityEngine;

[System.Serializable]
public partial class Recoil : MonoBehaviour {
    public int id;
    public float maxRecoil_x;
    public float recoilSpeed;
    public float recoil;
    private Transform recoilMod;
    private GameObject weapon;
    public Recoil () {
        maxRecoil_x = -20;
        recoilSpeed = 10;
    }
    public virtual void Start () {
        recoilMod = transform;
        if (id == 1) 
            weapon = GameObject.FindWithTag ("GunLeft");
        else if (id == 2) 
            weapon = GameObject.FindWithTag ("GunRight");
    }
    public virtual void Update () {
    }
    /// <summary>
    /// While recoil is positive, tilt toward maxRecoil_x and count it down by frame time;
    /// afterwards ease back to zero at half speed.
    /// </summary>
    public virtual void recoiling () {
        // Возврат к обычному состоянию
        if (recoil <= 0) {
            recoil = 0;
            var maxRecoil = Quaternion.identity;
            // With recoilSpeed 10 at 60 fps, each frame slerps about 8% of the way back.
            recoilMod.rotation = Quaternion.Slerp (recoilMod.rotation, maxRecoil, Time.deltaTime * recoilSpeed / 2);

            var currentRotation = recoilMod.localEulerAngles.x;
            var eulerVariable = weapon.transform.localEulerAngles;
            // Only x is copied, so the gun keeps its own y and z angles.
            eulerVariable.x = currentRotation;
            weapon.transform.localEulerAngles = eulerVariable;
        } 
        // Взлёт оружия и анимация
        else {
            var maxRecoil = Quaternion.Euler (maxRecoil_x, 0, 0);
            recoilMod.rotation = Quaternion.Slerp (recoilMod.rotation, maxRecoil, Time.deltaTime * recoilSpeed);

            var currentRotation = recoilMod.localEulerAngles.x;
            var eulerVariable = weapon.transform.localEulerAngles;
            eulerVariable.x = currentRotation;
            weapon.transform.localEulerAngles = eulerVariable;

            recoil -= Time.deltaTime;
        }
    }
    public virtual void Main () {
    }
}
