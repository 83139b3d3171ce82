/*
 * Names the two destination point kinds, for loading and unloading dirt.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public enum DestinationPointType
{
    ObjectiveTypeDirtLoad = 0,
    ObjectiveTypeDirtUnload = 1,
}
