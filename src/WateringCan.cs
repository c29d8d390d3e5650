using System.Collections;
using UnityEngine;

public class WateringCan : MonoBehaviour
{
    private const float POUR_DURATION = 1f;

    /// <summary>
    /// Stands at position scaled to size, pours amount times, then goes back to the pool.
    /// </summary>
    public void PlayAnimation(int amount, Vector3 position, float size)
    {
        transform.position = position;
        transform.localScale = Vector3.one * size;
        StartCoroutine(Pour(amount));
    }

    private IEnumerator Pour(int amount)
    {
        Animator animator = GetComponent<Animator>();
        for (int i = 0; i < amount; i++)
        {
            if (animator != null)
            {
                animator.Play("Pour");
            }
            float time = 0f;
            while (time < POUR_DURATION)
            {
                yield return null;
                time += Time.deltaTime;
            }
        }
        gameObject.SetActive(false);
    }
}
