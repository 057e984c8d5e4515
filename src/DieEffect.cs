using UnityEngine;

/// <summary>
/// Marks the death effect on page_stage/"DieEffect". Monster clones it where a monster dies and
/// destroys the clone after one second; the effect plays from the object itself.
/// </summary>
public class DieEffect : MonoBehaviour
{
}
