/*
 * Keeps reusable inactive copies of one prefab under a parent transform. Initialize must run
 * first: it creates the list and instantiates Size inactive copies. The prepareObject overloads
 * take an inactive copy from AvailableObject, activate it and may place, rotate and scale it. A
 * copy becomes available again once it is inactive, and the pool grows by one whenever no inactive
 * copy is found.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public  class Pool
{
    [SerializeField]
    private GameObject prefab;
    [SerializeField]
    private int size = 1;

    public GameObject Prefab { get { return prefab; } }
    public int Size { get { return size; } }
    /// <summary>
    /// Counts every copy made so far, active or not, so it rises above Size once the pool has
    /// grown.
    /// </summary>
    public int RunTimeSize { get { return queue.Count; } }

    private List<GameObject> queue;
    private Transform parent;
    public void Initialize(Transform parent)
    {
        queue = new List<GameObject>();
        this.parent = parent;
        for (int i = 0; i < size; i++)
        {
            Copy();
        }
    }
    private GameObject Copy()
    {
        var copy = GameObject.Instantiate(prefab, this.parent);
        copy.SetActive(false);
        queue.Add(copy);
        return copy;
    }
    /// <summary>
    /// Scans the whole list without stopping, so the last inactive copy wins; with copies A
    /// inactive, B active and C inactive, it returns C.
    /// </summary>
    private GameObject AvailableObject()
    {
        GameObject availableObject = null;
        if (queue.Count > 0)
        {
            foreach (var item in queue)
            {
                if (!item.activeSelf)
                {
                    availableObject = item;
                }
            }
        }
        else
        {
            availableObject = Copy();
        }
        if (availableObject == null)
            availableObject = Copy();
        return availableObject;
    }
    public GameObject prepareObject()
    {
        var obj = AvailableObject();
        obj.SetActive(true);
        return obj;
    }
    public GameObject prepareObject(Vector3 position,Quaternion quaternion)
    {
        var obj = AvailableObject();
        obj.SetActive(true);
        obj.transform.position = position;
        obj.transform.rotation = quaternion;
        return obj;
    }
    public GameObject prepareObject(Vector3 position, Quaternion quaternion,Vector3 localScale)
    {
        var obj = AvailableObject();
        obj.SetActive(true);
        obj.transform.position = position;
        obj.transform.rotation = quaternion;
        obj.transform.localScale = localScale;
        return obj;
    }
}
