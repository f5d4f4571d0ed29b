using UnityEngine;

public class Door : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Sprite OpenSp;
    public Sprite OffSp;
    public BoxCollider2D boxCollider2D;
    // Start is called before the first frame update
    void Start()
    {
       // Replaces any collider set in the inspector. Calls made before Start use the inspector
       // one.
       boxCollider2D=GetComponent<BoxCollider2D>(); 
    }
    public void OpenDoor()
    {
        spriteRenderer.sprite = OpenSp;
        // Open means passable, so the collider is off.
        boxCollider2D.enabled = false;
    }
    public void OffDoor()
    {
        spriteRenderer.sprite = OffSp;
        boxCollider2D.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
