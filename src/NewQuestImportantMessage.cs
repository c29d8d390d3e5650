/*
 * A message component that only carries an empty serializable Data class.
 */
using System;
using UnityEngine;

public class NewQuestImportantMessage : MonoBehaviour
{
    [Serializable]
    public class Data
    {
    }
}
