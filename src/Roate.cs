using UnityEngine;

/// <summary>
/// Key pickup: spins on Y at 230 degrees per second, independent of frame rate.
/// </summary>
public class Roate : MonoBehaviour
{

    public Key_Show keyshow;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        //每个Update上进行自旋转
        this.transform.Rotate(new Vector3(0,1,0) * Time.deltaTime * 230);

    }
    /// <summary>
    /// Only the Player tag triggers it. The key UI and banner are shown before the object is
    /// destroyed, so the pickup happens once.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            keyshow.ShowKey_UI(true);
            TeShuRoom.instance.DownMubu("已解锁地窖");
            Destroy(this.gameObject);

        }
    }
}
