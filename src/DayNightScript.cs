/*
 * Drives a day-night cycle: Update turns the directional light while the DNS2 coroutine, started
 * in Start, fades the skybox exposure down to 0.1 and back up to 1 in 0.01 steps every half
 * second. At each end of the fade the cycle pauses for dayTimeStayTime seconds, and the shared
 * stopTime flag freezes both the light and the fade until StartTime clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DayNightScript : MonoBehaviour
{
    public float rotateX;
    public float rotateY;
    public float rotateZ;
    public GameObject DirectionalLight;
    public float exposureValue = 1;
    /// <summary>
    /// True while exposure is falling toward 0.1; false while it rises back toward 1.
    /// </summary>
    bool Day = true;

    public float dayTimeStayTime;
    public bool stopTime;
    // Start is called before the first frame update
    void Start()
    {
        // Pause length at each end of the cycle: 10 seconds when GameController.isT1Active is set,
        // 25 otherwise.
        if (GameController.isT1Active)
        {
            dayTimeStayTime = 10;
        }
        else
        {
            dayTimeStayTime = 25;
        }

            StartCoroutine(DNS2());
    }

    // Update is called once per frame
    void Update()
    {
        if (!stopTime)
        {
            // Rotates about 3.8 degrees per second, so a full fade of about 45 seconds turns the
            // light roughly 170 degrees.
            DirectionalLight.gameObject.transform.Rotate(Vector3.right * Time.deltaTime * 3.8f);
        }
    }

    IEnumerator DNS()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);

            // Same exposure ramp as DNS2 but without any pause at either end.
            if (Day)
            {
                if (exposureValue > .1f)
                {
                    exposureValue -= 0.01f;
                }
                else
                {
                    Day = false;
                }
            }
            else
            {
                if (exposureValue < 1)
                {
                    exposureValue += 0.01f;
                }
                else
                {
                    Day = true;
                }
            }
            RenderSettings.skybox.SetFloat("_Exposure", exposureValue);
            
        }
    }

    IEnumerator DNS2()
    {
        while (true)
        {
            yield return new WaitForSeconds(.5f);
            // From 1 down to 0.1 takes about 90 steps of 0.5 seconds, roughly 45 seconds, before
            // the pause starts.
            if (!stopTime)
            {
                if (Day)
                {
                    if (exposureValue > .1f)
                    {
                        exposureValue -= 0.01f;
                    }
                    else
                    {
                        Day = false;
                        // Setting stopTime here also stops the rotation in Update until the Invoke
                        // below calls StartTime.
                        stopTime = true;
                        Invoke("StartTime", dayTimeStayTime);
                    }
                }
                else
                {
                    if (exposureValue < 1)
                    {
                        exposureValue += 0.01f;
                    }
                    else
                    {
                        Day = true;
                        stopTime = true;
                        Invoke("StartTime", dayTimeStayTime);
                    }
                }
                RenderSettings.skybox.SetFloat("_Exposure", exposureValue);
            }
        }
    }

    /// <summary>
    /// Called by Invoke after the pause and resumes both the exposure fade and the light rotation.
    /// </summary>
    public void StartTime()
    {
        stopTime = false;  
    }
}
