using UnityEngine;

[System.Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour {
    /// <summary>
    /// Empty template; attaching this component adds no behaviour of its own.
    /// </summary>
    public virtual void Main () {
    }
}
