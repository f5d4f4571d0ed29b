using UnityEngine;

/// <summary>
/// Last instance to wake becomes the static reference; there is no duplicate check.
/// </summary>
public class Scance_Data : MonoBehaviour
{
    public int data;
    public bool isLoad_map;
    public bool music;
    public static Scance_Data scance_Data;
    void Awake()
    {
        scance_Data = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
