/*
 * Serializable data holder on a GameObject. It keeps a list of segments, each with a distance
 * range, a speed and a list of point positions and rotations, all shown in the Unity inspector as
 * public fields.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace battle
{
    public class BezierEditor : MonoBehaviour
    {
        [Serializable]
        public class PointInfo
        {
            public Vector3 position;
            public Vector3 rotation;
            public Quaternion quaternion;
        }

        [Serializable]
        public class BezierInfo
        {
            public float minDistance;
            public float maxDistance;
            public float speed;
            public List<PointInfo> pointInfo;
        }

        public List<BezierInfo> bezierList = new List<BezierInfo>();
    }
}
