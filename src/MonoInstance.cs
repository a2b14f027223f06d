/*
 * A lazy component singleton. The first read of instance makes a GameObject named after T and adds
 * a T, which runs T's Awake. Later reads return that same component.
 */
using UnityEngine;

public class MonoInstance<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T mInstance;

    public static T instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject();
                go.name = typeof(T).Name;
                mInstance = go.AddComponent<T>();
            }
            return mInstance;
        }
    }
}
