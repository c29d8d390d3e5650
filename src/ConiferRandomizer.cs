/*
 * Gives each tree instance a random look at start: one sprite per stage, a randomly chosen
 * animator state, and, if a RollTarget sits on the same object, that state as its default
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConiferRandomizer : MonoBehaviour
{
    [System.Serializable]
    public class Stage
    {
        public SpriteRenderer renderer;
        public List<Sprite> variations;
    }

    [SerializeField]
    private List<Stage> mStages;
    [SerializeField]
    private List<string> mAnimations;

    protected void Start()
    {
        foreach (Stage stage in mStages)
        {
            // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
            // Count - 1; an empty variations or animations list throws.
            stage.renderer.sprite = stage.variations[Random.Range(0, stage.variations.Count)];
        }

        string activeAnimation = mAnimations[UnityEngine.Random.Range(0, mAnimations.Count)];

        GetComponent<Animator>().Play(activeAnimation);

        RollTarget rollTargetComponent = GetComponent<RollTarget>();
        if (rollTargetComponent != null)
        {
            rollTargetComponent.defaultAnimation = activeAnimation;
        }
    }
}
