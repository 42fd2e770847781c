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
            // Starting at 2 skips the parent, so lines join consecutive children only.
            if (i > 1 && AllPaths[i] != transform)
            {
                Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
                  
            }
              
        }
    }
    
}
