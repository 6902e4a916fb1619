using UnityEngine;

public class UIAttachColider : MonoBehaviour {
    bool isUpdate = true;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (isUpdate) {
            isUpdate = false;
                NGUITools.AddWidgetCollider(gameObject);
        }
    }
}
