using UnityEngine;

public class TargetDestroy : MonoBehaviour
{

    void Start()
    {
    
    }

    void Update()
    {
    
    }

    /// <summary>
    /// Runs only while a bullet type is set in play mode, so targets already destroyed by shooting
    /// are left alone.
    /// </summary>
    private void destroyObject()
    {
        // Only destroy if target has not been destroyed through shooting.
        if (Globals.bulletType != BulletType.NONE
            && Globals.gameType == GameType.TARGETS)
            Destroy(this.gameObject);
    }
}
