// Stand-in for DOTween: the one tween the game uses, easing fillAmount from the value it had,
// a step each frame of PlayerLoop.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public enum Ease { Linear, OutSine }

public class Tweener {
    internal Ease ease;

    public Tweener SetEase(Ease ease) {
        this.ease = ease;
        return this;
    }
}

public static class ImageTweens {
    public static Tweener DOFillAmount(this Image target, float endValue, float duration) {
        Tweener tweener = new();
        PlayerLoop.StartCoroutine(Run());
        return tweener;

        IEnumerator Run() {
            float from = target.fillAmount;
            for (float time = 0; time < duration;) {
                yield return null;
                time = Math.Min(time + Time.deltaTime, duration);
                float t = time / duration;
                target.fillAmount = from + (endValue - from) * (tweener.ease == Ease.OutSine ? MathF.Sin(t * MathF.PI / 2) : t);
            }
        }
    }
}
