/*
 * Holds inspector-editable minimum and maximum limits for the x and z axes.
 */
using UnityEngine;

[System.Serializable]
public class Boundary 
{
    public float xMin, xMax, zMin, zMax;
}
