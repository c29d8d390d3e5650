using System.Collections;
using UnityEngine;

public class WateringCan : MonoBehaviour
{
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
            animator.Play("Pour");
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
            {
                yield return null;
            }
        }
        gameObject.SetActive(false);
    }
}
