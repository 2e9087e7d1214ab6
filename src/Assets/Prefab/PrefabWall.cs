using UnityEngine;

public class PrefabWall : MonoBehaviour
{
    public Transform brick;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns a 5 by 5 brick wall at world x 0 to 4, y 0 to 4, z 0.
        for(int z = 0; z < 5; z++)
        {
            for(int i = 0; i < 5; i++)
            {
                Instantiate(brick, new Vector3(i,z,0), Quaternion.identity);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
