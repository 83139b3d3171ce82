/*
 * Names the three lens flare styles: Ghosting, Hollywood and Combined.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public enum LensflareStyle
{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}
