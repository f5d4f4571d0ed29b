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

    /// <summary>
    /// The load prompt's buttons: reading the save loads scene 1 with isLoad set, which
    /// Card_Manger.Start restores the run by; a new game closes the prompt and opens Start_Panel.
    /// </summary>
    public void Load_Save()
    {
        Scane_Mess.Instate.isLoad = true;
        CraetMap();
    }

    public void New_Game()
    {
        gameObject.SetActive(false);
        View_manger.Instace.Start_Panel.SetActive(true);
        View_manger.Instace.Start_Panel.GetComponent<Start_Panel>().Start_Animt();
        View_manger.Instace.Hidden_UI(false);
    }
}
