using UnityEngine;

/// <summary>
/// Holds settings only and has no behaviour of its own.
/// </summary>
public class BaseBullet : MonoBehaviour
{
    public float speed;//速度
    public bool isEmbed;//子弹是镶嵌与否
    public float flyHeight;//子弹飞行高度(子弹慢慢到所需高度后，自己消失)

    public GameObject flyObj;//已飞特效对象
    public GameObject hitObj;//命中特效对象
}
