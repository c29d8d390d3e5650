/*
 * Holds the current environment, which starts as kFarm rather than the enum default.
 */
using UnityEngine;

public class EnvironmentsManager : MonoBehaviour
{
    public Environments CurrentEnvironment = Environments.kFarm;
}
