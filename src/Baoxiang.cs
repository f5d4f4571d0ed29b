/*
 * Holds in the static startKey, shared by every instance, whether a collider whose name contains
 * "Player" is inside this trigger: entering sets it and leaving clears it.
 */
using Chronos;
using UnityEngine;
using UnityEngine.UI;
public class Baoxiang : MonoBehaviour
{
    public static bool startKey;
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name.Contains("Player"))
        {
            startKey = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name.Contains("Player"))
        {
            startKey = false;
        }
    }
}
