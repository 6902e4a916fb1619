/*
 * Holds inspector references to a talent label and a quality-star sprite.
 */
using UnityEngine;

public class MRoleViewInfoBar : MonoBehaviour
{
    public UILabel talentLabel;
    public UISprite qualityStar;
}
