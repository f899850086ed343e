/*
 * Cleans up bullet containers based on their children. Without bull, the object destroys itself
 * once it has no children. With bull, it deactivates itself when no child is active in the
 * hierarchy, and it re-activates every child when enabled again, so the container can be reused.
 */
using UnityEngine;

// dùng để kiểm tra đạn khi không còn con nào trong nó thì cũng xóa nó
public class BulletAutoRelease : MonoBehaviour
{
    private Transform mTransform;
    public bool bull = false;
    void Awake ()
    {
        this.mTransform = transform;
    }

	void Update () {

        // Checked every frame, so the object is destroyed in the frame its last child is removed.
        if (mTransform.childCount == 0 && !bull) {
             Destroy (gameObject);
        }

        CheckActiveChild();
	}

    public void CheckActiveChild()
    {
        if (!bull)
            return;

        bool hasActiveChild = false;
        for (int i = 0; i < mTransform.childCount; i++) {
            if (mTransform.GetChild (i).gameObject.activeInHierarchy)
                hasActiveChild = true;
        }
        if (!hasActiveChild)
            gameObject.SetActive (false);
    }

    void OnDisable ()
    {
        if (!bull)
            return;
    }

    void OnEnable ()
    {
        if (!bull)
            return;
        for (int i = 0; i < mTransform.childCount; i++) {
            mTransform.GetChild (i).gameObject.SetActive (true);
        }
    }
}
