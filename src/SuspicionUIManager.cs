/*
 * Listens for suspicion changes and shows the normalized value on a bar, colouring it from a
 * gradient and tweening its fill over half a second.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class SuspicionUIManager : MonoBehaviour
{
    [SerializeField] private Gradient suspicionGradient;
    [SerializeField] private Image suspicionBar;
    private void Start()
    {
        Singleton<ActionManager>.Instance.suspicionChanged += UpdateSuspicionBar;
    }

    private void UpdateSuspicionBar(float valueToSet)
    {
        suspicionBar.color = suspicionGradient.Evaluate(valueToSet);
        suspicionBar.DOFillAmount(valueToSet, 0.5f).SetEase(Ease.OutSine);
    }
}
