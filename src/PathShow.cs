using UnityEngine;

public class PathShow : MonoBehaviour
{
    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        // The parent's own Transform is included at index 0.
        AllPaths = GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            // Since i starts at 2 here, the parent and the link from the first child to the second
            // are never drawn.
            if (i > 1 && AllPaths[i] != transform)
            {
                int pre = (i - 1);
                Gizmos.DrawLine(AllPaths[pre].position, AllPaths[i].position);
                  
            }
              
        }
    }
    
}
