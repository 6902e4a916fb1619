/*
 * Shows the button by applying the stored vScale to its local scale.
 */
using UnityEngine;

public class ButtonMainUI : MonoBehaviour
{
    private Vector3 vScale;

    private void Awake()
    {
    }

    private void ShowButton()
    {
        transform.localScale = vScale;
    }
}
