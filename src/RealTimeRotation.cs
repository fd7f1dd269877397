/*
 * Each fixed step, rotates the object about its local Z axis to follow the wall clock: one turn
 * per 12 hours for "h", per hour for "m", per minute for "s". Any other unit leaves the original
 * rotation.
 */
using UnityEngine;
using System;
using DarkTonic.MasterAudio;

public class RealTimeRotation : Platform
{
    public string unit;

    Quaternion originalRotation;
    int previousSecond;
    int secondTickIndex;

    void Start()
    {
        originalRotation = transform.rotation;

        if (unit == "s")
        {
            double totalSeconds = DateTime.Now.TimeOfDay.TotalSeconds;
            float relativeTime = Mathf.Repeat((float)totalSeconds, 60) / 60;
            int secondMark = (int)(relativeTime * 60);
            // Seeds the current second so the first fixed step plays no tick.
            previousSecond = secondMark;
        }
    }

    void syncRotation()
    {
        float relativeTime = 0;
        if (unit == "h")
        {
            DateTime now = DateTime.Now;
            TimeSpan dateTimespan = now.TimeOfDay;
            // Example: 15:30 gives 15.5 mod 12 = 3.5, so 3.5/12 ≈ 0.292 of a turn, or 105 degrees.
            relativeTime = Mathf.Repeat((float)dateTimespan.TotalHours, 12) / 12;
        }
        else if (unit == "m")
        {
            DateTime now = DateTime.Now;
            TimeSpan dateTimespan = now.TimeOfDay;
            relativeTime = Mathf.Repeat((float)dateTimespan.TotalMinutes, 60) / 60;
        }
        else if (unit == "s")
        {
            DateTime now = DateTime.Now;
            TimeSpan dateTimespan = now.TimeOfDay;
            relativeTime = Mathf.Repeat((float)dateTimespan.TotalSeconds, 60) / 60;
        }

        if (unit == "s")
        {
            int secondMark = (int)(relativeTime * 60);
            if (secondMark != previousSecond)
            {
                previousSecond = secondMark;
                // Alternates between tick sounds 0 and 1.
                AudioManager.play2DSound(AudioManager.sounds2D.secondTick[secondTickIndex++], false, 1);
                if (secondTickIndex > 1)
                    secondTickIndex = 0;
            }
        }

        // Saves the matrix from before the rotation into the inherited previousLocalToWorldMatrix,
        // then applies the new rotation.
        previousLocalToWorldMatrix = transform.localToWorldMatrix;
        transform.rotation = originalRotation * (Quaternion.Euler(0, 0, relativeTime * 360));
    }

    void FixedUpdate()
    {
        syncRotation();
    }
}
