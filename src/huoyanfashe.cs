using DG.Tweening;
using UnityEngine;

/// <summary>
/// Triggers the "Att" animation every 5 seconds.
/// </summary>
public class huoyanfashe : MonoBehaviour
{
    public GameObject Huoyan;
    public float time;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time >= 5)
        {
            // Resetting to 0 drops any overshoot past 5.
            time = 0;
            GetComponent<Animator>().SetTrigger("Att");
        }
    }

    /// <summary>
    /// Spawns a flame one unit below; it is destroyed once a 2.5 s fade completes.
    /// </summary>
    public void Doit()
    {
        GameObject huoyan = Instantiate(Huoyan, gameObject.transform.position - new Vector3(0, 1), Quaternion.identity);
        huoyan.GetComponent<SpriteRenderer>().DOFade(1, 2.5f).OnComplete(() => { Destroy(huoyan); });
    }
}
