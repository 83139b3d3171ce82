/*
 * Names the three sun shafts resolution levels, from Low to High.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}
