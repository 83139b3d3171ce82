/*
 * Names the two tweak modes, Simple and Advanced.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public enum TweakMode
{
    Simple = 0,
    Advanced = 1,
}
