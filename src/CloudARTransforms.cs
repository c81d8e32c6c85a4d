/*
 * Holds per-variant found and lost placements (position, Euler rotation, scale) plus a light
 * rotation; CloudARLogic indexes each list by the digit OnGetNameNumber strips.
 */
using UnityEngine;

using System.Collections.Generic;

public class CloudARTransforms : MonoBehaviour
{
    public List<Vector3> _FoundPositionList = new List<Vector3>();
    public List<Vector3> _FoundRotationList = new List<Vector3>();
    public List<Vector3> _FoundScaleList = new List<Vector3>();
    public List<Vector3> _LostPositionList = new List<Vector3>();
    public List<Vector3> _LostRotationList = new List<Vector3>();
    public List<Vector3> _LostScaleList = new List<Vector3>();
    public Vector3 _lightRotation=Vector3.zero;
}
