// Stand-in for iTween's iTweenPath component (iTween is not in this tree): a named list of nodes.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    // The nodes of the enabled path of that name in the scene (the name ignores case, as iTween's), else null.
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
        {
            if (p.enabled && string.Equals(p.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
            {
                return p.nodes.ToArray();
            }
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
