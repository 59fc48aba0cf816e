/*
 * Attaches to a GameObject but has no effect, since Start and Update are empty.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    private void Start()
    {
    }

    private void Update()
    {
    }
}
