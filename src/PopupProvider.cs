/*
 * Holds the material for challenge titles, which the scene shares with its title font.
 */
using UnityEngine;

public class PopupProvider : MonoBehaviour
{
    public Material materialChallengeTitle;
}
