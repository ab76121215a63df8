using UnityEngine;

[System.Serializable]
public partial class bord : MonoBehaviour {
    public int type;
    private Camera cam;
    /// <summary>
    /// Type 1 snaps to the bottom-left screen corner, type 2 to bottom-right, 8 units out; others
    /// stay put.
    /// </summary>
    public virtual void Start () {
        // Определение камеры
        cam = GameObject.FindGameObjectWithTag ("MainCamera").camera;
        // Выполнение действия в соответсвии со стороной бордюра
        if (type == 1) 
            transform.position = cam.ScreenToWorldPoint (new Vector3 (0, 0, 8));
        else if (type == 2) 
            transform.position = cam.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 8));
    }
    public virtual void Main () {
    }
}
