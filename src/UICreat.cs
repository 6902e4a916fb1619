/*
 * Holds a parent, a target name and a root flag; OnClick does nothing.
 */
using UnityEngine;

public class UICreat : MonoBehaviour {
    public GameObject parent;
    public string sTargetProfebs = string.Empty;
    public bool isDisableRoot = true;
    void OnClick() {
    }
}
