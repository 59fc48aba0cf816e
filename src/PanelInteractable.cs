/*
 * An empty component, which the tests use as a type that has no instance in the scene.
 */
using UnityEngine;

public class PanelInteractable : MonoBehaviour {
}
