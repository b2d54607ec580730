/*
 * Static gizmo drawing helpers for polylines, spheres and smooth paths. GizmosDrawPath pads the
 * points with an extra control point at each end, then samples a uniform Catmull-Rom spline
 * through them, 20 segments per supplied point. Gizmos calls only draw inside Unity's gizmo
 * drawing callbacks.
 */
using UnityEngine;

public class GameGizmosUtility : MonoBehaviour
{
    public static void GizmosDrawLine(Vector3[] line, Color color)
    {
        Gizmos.color = color;

        // Joins each point to the next one; fewer than two points draw nothing.
        for (int i = 0; i < line.Length - 1; i++)
        {
            Gizmos.DrawLine(line[i], line[i + 1]);
        }
    }
    static public void GizmosDrawPath(Vector3[] path, Color color)
    {
        Vector3[] vector3s = PathControlPointGenerator(path);

        //Line Draw
        Vector3 prevPt = Interp(vector3s, 0);
        Gizmos.color = color;
        // For example, 4 points give 80 segments, sampled at t = 1/80 through 80/80.
        int SmoothAmount = path.Length * 20;
        for (int i = 1; i <= SmoothAmount; i++)
        {
            float pm = (float)i / SmoothAmount;
            Vector3 currPt = Interp(vector3s, pm);
            Gizmos.DrawLine(currPt, prevPt);
            prevPt = currPt;
        }
    }
    static public void GizmosDrawPoint(Vector3 point, Color color, float radius = 0.1f)
    {
        Gizmos.color = color;
        Gizmos.DrawSphere(point, radius);
    }

    /// <summary>
    /// Adds one control point at each end, mirrored from its neighbour: for points (0,0,0) and
    /// (1,0,0), the leading point is (-1,0,0).
    /// </summary>
    static Vector3[] PathControlPointGenerator(Vector3[] path)
    {
        Vector3[] suppliedPath;
        Vector3[] vector3s;

        //create and store path points:
        suppliedPath = path;

        //populate calculate path;
        int offset = 2;
        vector3s = new Vector3[suppliedPath.Length + offset];
        System.Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

        //populate start and end control points:
        vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
        vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

        //is this a closed, continuous loop? yes? well then so let's make a continuous Catmull-Rom spline!
        if (vector3s[1] == vector3s[vector3s.Length - 2])
        {
            Vector3[] tmpLoopSpline = new Vector3[vector3s.Length];
            System.Array.Copy(vector3s, tmpLoopSpline, vector3s.Length);
            tmpLoopSpline[0] = tmpLoopSpline[tmpLoopSpline.Length - 3];
            tmpLoopSpline[tmpLoopSpline.Length - 1] = tmpLoopSpline[2];
            vector3s = new Vector3[tmpLoopSpline.Length];
            System.Array.Copy(tmpLoopSpline, vector3s, tmpLoopSpline.Length);
        }

        return (vector3s);
    }

    static Vector3 Interp(Vector3[] pts, float t)
    {
        // Each section uses four consecutive points and draws between the middle two, mapping t to
        // a section and a local u. For example, 4 supplied points give 6 points and 3 sections, so
        // t = 0.5 gives 1.5, section 1 and u = 0.5. Min keeps t = 1 in the last section with u =
        // 1.
        int numSections = pts.Length - 3;
        int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
        float u = t * numSections - currPt;
        Vector3 a = pts[currPt];
        Vector3 b = pts[currPt + 1];
        Vector3 c = pts[currPt + 2];
        Vector3 d = pts[currPt + 3];
        // Uniform Catmull-Rom: u = 0 yields b and u = 1 yields c, so the curve passes through
        // every supplied point.
        return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }
}
