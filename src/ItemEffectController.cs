using System.Collections;
using UnityEngine;

public class ItemEffectController : MonoBehaviour
{
    /// <summary>
    /// Plays the named effect (placeholder art: no sprite) at the sheep plus offset and removes it
    /// once played.
    /// </summary>
    public void PlayItemEffect(string name, Vector3 offset)
    {
        GameObject effect = new GameObject(name);
        effect.transform.position = transform.position + offset;
        effect.AddComponent<SpriteRenderer>();
        Animator animator = effect.AddComponent<Animator>();
        animator.Play(name);
        StartCoroutine(DestroyWhenPlayed(effect, animator));
    }

    private IEnumerator DestroyWhenPlayed(GameObject effect, Animator animator)
    {
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
        {
            yield return null;
        }
        Destroy(effect);
    }
}
