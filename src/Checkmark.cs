using UnityEngine;

/// <summary>
/// A tick shown where a challenge made progress (blank placeholder art); it is gone after a
/// second of game time.
/// </summary>
public class Checkmark : MonoBehaviour
{
    public static readonly Vector3 OFFSET_SHEEP = new Vector3(0f, 1.2f, 0f);

    private float mTimeLeft = 1f;

    public static void Show(Vector3 position)
    {
        GameObject checkmark = new GameObject("Checkmark");
        checkmark.transform.position = position;
        checkmark.AddComponent<SpriteRenderer>();
        checkmark.AddComponent<Checkmark>();
    }

    void Update()
    {
        mTimeLeft -= Time.deltaTime;
        if (mTimeLeft <= 0f)
        {
            Destroy(gameObject);
        }
    }
}
