/*
 * Temporary object that deactivates itself five seconds after Init_To and hands Player_Obj back to
 * the player.
 */
using UnityEngine;

public class HuanYing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
    public void Init_To() {
        // Invoke finds the method by name, so renaming Destroy_This without updating this string
        // silences the timeout.
        Invoke("Destroy_This",5f);
    }

    public void Destroy_This() {
        // Points Player_Obj back at the player's own object before this one is hidden. It is
        // deactivated, not destroyed, so it can be reused.
        Player.Instace.Player_Obj = Player.Instace.gameObject;
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
