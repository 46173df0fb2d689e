using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades sprites by their colour's alpha.
/// </summary>
public static class SCSpriteFadeIn
{
    /// <summary>
    /// Sets the alpha of every renderer given, leaving its colour.
    /// </summary>
    public static void setSpriteRenderAlpha(SpriteRenderer[] renderers, float alpha)
    {
        foreach (SpriteRenderer r in renderers)
        {
            Color c = r.color;
            c.a = alpha;
            r.color = c;
        }
    }

    /// <summary>
    /// Alpha from 1 to 0 over that many seconds on a coroutine of host, then done.
    /// </summary>
    public static void FadeOut(MonoBehaviour host, SpriteRenderer[] renderers, float seconds, Action done)
    {
        host.StartCoroutine(Fade(renderers, seconds, done));
    }

    private static IEnumerator Fade(SpriteRenderer[] renderers, float seconds, Action done)
    {
        float time = 0;
        while (time < seconds)
        {
            setSpriteRenderAlpha(renderers, 1 - time / seconds);
            yield return null;
            time += Time.deltaTime;
        }
        setSpriteRenderAlpha(renderers, 0);
        done();
    }
}
