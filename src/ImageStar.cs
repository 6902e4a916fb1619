/*
 * Makes a sprite's alpha rise and fall over time, updating only on even frames.
 */
using UnityEngine;
using DataTable;
using ProtoItem;

public class ImageStar : MonoBehaviour {
    public UISprite Me;
    public float StartAlhpa;
    public int StarSpeed = 2;
    void Start()
    {
        
    }

    void Update()
    {
        if (Time.frameCount % 2 == 0)
        {
            // With StarSpeed 2, alpha goes from 0 to 1 in 2 seconds and back in 2 more. StartAlhpa
            // shifts the phase so each star can be out of step.
            Me.alpha = Mathf.PingPong(Time.time + StarSpeed*StartAlhpa,StarSpeed)/StarSpeed;
        }
    }
}
