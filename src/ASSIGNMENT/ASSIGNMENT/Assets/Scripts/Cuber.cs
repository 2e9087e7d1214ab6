using UnityEngine;

public class Cuber : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Builds a 5 by 5 grid of physics cubes at x 10 to 14 and y 0 to 4, all on z 0.
        for(int x = 10; x < 15; x++)
        {
            for(int y = 0; y < 5; y++)
            {
                GameObject cube1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                cube1.AddComponent<Rigidbody>();
                cube1.transform.position = new Vector3(x, y, 0);
                
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
