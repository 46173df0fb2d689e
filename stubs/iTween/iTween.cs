// Stand-in for iTween's path helpers (iTween is not in this tree): a Catmull-Rom point on a path; DrawPath is a gizmo, nothing drawn.
using UnityEngine;

public static class iTween
{
    // Catmull-Rom through every point with the end points repeated: 0 gives the first point, 1 the last.
    public static Vector3 PointOnPath(Vector3[] path, float percent)
    {
        Vector3[] pts = new Vector3[path.Length + 2];
        System.Array.Copy(path, 0, pts, 1, path.Length);
        pts[0] = path[0];
        pts[pts.Length - 1] = path[path.Length - 1];
        int sections = pts.Length - 3;
        int i = Mathf.Min((int)System.Math.Floor(percent * sections), sections - 1);
        float u = percent * sections - i;
        Vector3 a = pts[i];
        Vector3 b = pts[i + 1];
        Vector3 c = pts[i + 2];
        Vector3 d = pts[i + 3];
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }

    public static void DrawPath(Vector3[] path, Color color)
    {
    }
}
