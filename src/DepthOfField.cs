/*
 * Declares the resolution and quality levels for depth of field, each running from Low to High.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public enum DofResolutionSetting
{
    Low = 0,
    Normal = 1,
    High = 2,
}
[System.Serializable]
public enum DofQualitySetting
{
    Low = 0,
    Medium = 1,
    High = 2,
}
