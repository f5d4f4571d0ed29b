/*
 * Each frame, checks whether the object lies inside the box x -5.18 to 5.19, y -2.84 to 2.13, sets
 * NowCanSee, and fades every sprite in games in or out. Boom_Do_This spawns Boome at the object
 * and destroys the object one second later.
 */
using UnityEngine;
using DG;
using DG.Tweening;
public class Find_Scance : MonoBehaviour
{
    public bool NowCanSee;

    public GameObject[] games;

    public GameObject Boome;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x > -5.18f && transform.position.x < 5.19f && transform.position.y > -2.84f && transform.position.y <= 2.13)
        {
            NowCanSee = true;
            // A new fade tween starts on every frame, not only on entering or leaving the box.
            foreach (GameObject go in games)
            {
                go.GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
            }
        }
        else
        {
            NowCanSee = false;
            foreach (GameObject go in games)
            {
                go.GetComponent<SpriteRenderer>().DOFade(0, 0.1f);
            }
        }
    }

    public void Boom_Do_This()
    {
        Instantiate(Boome, gameObject.transform.position, Quaternion.identity);
        Invoke(nameof(Dest), 1);
    }
    public void Dest()
    {
        Destroy(gameObject);
    }
}
