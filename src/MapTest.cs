using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Attach this to a scene object so a UI button can call CraetMap.
/// </summary>
public class MapTest : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    public void CraetMap()
    {
        // Build index 1 is the second scene in Build Settings; a single-mode load unloads this
        // scene.
        SceneManager.LoadScene(1);
    }
}
