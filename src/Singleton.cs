/*
 * Keeps one static instance per derived type: Instance searches the scene when the field is empty,
 * Awake registers the first copy, Request only reads the field and warns when it is empty, and
 * ForceRequest builds a new GameObject.
 */
using UnityEngine;
public abstract class Singleton<T> : MonoBehaviour where T : Component {
    private static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake() {
        if (instance == null) {
            instance = this as T;
        }
        else if (instance != this) {
            // Destroys the whole GameObject, so other components on the duplicate are removed too.
            Destroy(gameObject);
        }
    }

    public static T Request() {
        if (!instance) {
            Debug.LogWarning($"There is no instance of {typeof(T).Name} in the scene");
        }
        return instance;
    }

    public static T ForceRequest() {
        if (instance == null) {
            instance = new GameObject().AddComponent<T>();
        }
        return instance;
    }
}
