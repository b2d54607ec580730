/*
 * Declares the mask kinds and a serializable circle setting whose radius and center default to
 * 0.5.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public abstract class TextureMask
{
    public enum MaskType
    {
        None,
        CircleMask
    }

    [System.Serializable]
    public class Property
    {
        public float radius = 0.5f;
        public float centerX = 0.5f;
        public float centerY = 0.5f;
    }

}
