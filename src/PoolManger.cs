/*
 * Release builds one Pool per prefab on first use, under a new parent named after the prefab, then
 * asks that pool for an object at the given position and rotation.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 对象池管理：每个预制体一个 Pool，Release 取出一个激活的副本
/// </summary>
public static class PoolManger
{
    /// <summary>
    /// Static, so entries survive scene loads; a parent destroyed with its scene compares equal to
    /// null in Unity, and Release then replaces both entries.
    /// </summary>
    static Dictionary<GameObject, Pool> pools = new Dictionary<GameObject, Pool>();
    static Dictionary<GameObject, Transform> parents = new Dictionary<GameObject, Transform>();
    // Pool 的 prefab 只能在 Inspector 里设置，这里按序列化字段名赋值
    static FieldInfo prefabField = typeof(Pool).GetField("prefab", BindingFlags.NonPublic | BindingFlags.Instance);

    public static GameObject Release(GameObject prefab, Vector3 pos, Quaternion rot)
    {
        Transform parent;
        // 没有池，或池的父物体已随场景销毁，就新建一个
        if (!parents.TryGetValue(prefab, out parent) || parent == null)
        {
            parent = new GameObject("Pool: " + prefab.name).transform;
            var pool = new Pool();
            prefabField.SetValue(pool, prefab);
            pool.Initialize(parent);
            pools[prefab] = pool;
            parents[prefab] = parent;
        }
        return pools[prefab].prepareObject(pos, rot);
    }
}
