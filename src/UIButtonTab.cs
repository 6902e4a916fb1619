/*
 * Marks the tab whose name equals the given button's name as selected and clears all others; null
 * entries and a null button are ignored.
 */
using System;
using UnityEngine;

public class UIButtonTab : MonoBehaviour {
    public MGameButton[] gameButtons;
    public void Seleted(MGameButton button) {
        if (button == null) { return; }
        foreach (var item in gameButtons) {
            if (item != null && item.name.Equals(button.name)) {
                item.IsSelected = true;
            } else if (item != null) {
                item.IsSelected = false;
            }
        }
    }
}
