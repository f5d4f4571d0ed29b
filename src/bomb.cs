/*
 * When Boom is called, flashes the sprite three times by toggling the material's _FlashAmount
 * between 1 and 0, then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bomb : MonoBehaviour
{
    public int heleth;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Boom()
    {
        StartCoroutine(Att_DD());
    }

    IEnumerator Att_DD()
    {
        // Each cycle waits 0.07 + 0.13 = 0.2 s, so the object is destroyed about 0.6 s after Boom.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.07f);
            gameObject.GetComponent<SpriteRenderer>().material.SetFloat("_FlashAmount", 1);
            yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<SpriteRenderer>().material.SetFloat("_FlashAmount", 0f);
        }

        Destroy(gameObject);
    }
}
