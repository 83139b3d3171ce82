/*
 * Counts a level timer down by frame time and writes it to one Text as minutes and seconds, while
 * writing the wall-clock time to another each frame. Setting isFinishedLevel freezes the
 * countdown, and once the time reaches zero the display keeps its last value.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
[System.Serializable]
public class Timer : MonoBehaviour
{
    public float SetTime;
    public bool isFinishedLevel;
    public Text displayText;
    public Text timeText;
    private float oldTimer;
    public Timer()
    {
        // The default countdown is 70 seconds, which shows as 01 : 10.
        this.SetTime = 70;
    }
    public virtual void Start()
    {
        this.oldTimer = this.SetTime;
    }
    public virtual void Update()
    {
        if (!this.isFinishedLevel) {
            this.SetTime -= Time.deltaTime;
        }
        if (this.SetTime > 0) {
            string minutes = UnityBuiltins.parseInt(this.SetTime / 60).ToString();
            string seconds;
            // Pads with a leading zero when the remaining seconds are ten or fewer; for example,
            // 69.8 gives 1 minute with 9.8 left over, shown as 01 : 09.
            if ((this.SetTime - UnityBuiltins.parseInt(minutes) * 60) <= 10.0f) {
                seconds = RuntimeServices.op_Addition("0", UnityBuiltins.parseInt(this.SetTime - UnityBuiltins.parseInt(minutes) * 60).ToString());
            }
            else {
                seconds = UnityBuiltins.parseInt(this.SetTime - UnityBuiltins.parseInt(minutes) * 60).ToString();
            }
            this.displayText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", minutes), " : "), seconds);
        }
        this.CurrentTime();
    }
    public virtual void CurrentTime()
    {
        DateTime now = DateTime.Now;
        int hourNow = now.Hour;
        int minuteNow = now.Minute;
        int secondNow = now.Second;
        // Hour, minute and second are not zero-padded, so 9:05:03 shows as 9:5:3.
        this.timeText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(hourNow, ":"), minuteNow), ":"), secondNow);
    }
}
