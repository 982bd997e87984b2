/*
 * Eases the Hue of the SimpleLUT on CameraParallax toward nexthue each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DigitalRuby.SimpleLUT;

public class NextHueFX : MonoBehaviour
{
    private GameObject camParallax;
    public float nexthue;

    private void Start()
    {
        camParallax = GameObject.Find("CameraParallax");
    }

    private void Update()
    {

        if (nexthue != camParallax.GetComponent<SimpleLUT>().Hue)
        {
            // Moves Hue 0.1% of the remaining gap per frame: going from 0 toward 100, it reaches
            // 0.1 after one frame.
            camParallax.GetComponent<SimpleLUT>().Hue = Mathf.Lerp(camParallax.GetComponent<SimpleLUT>().Hue, nexthue, 0.001f);
        }
    }
}
