/*
 * Destroys its game object after duration seconds when duration is positive; the other properties
 * are only stored.
 */
using UnityEngine;

public class SpellHolder : MonoBehaviour
{
    public Vector3 destination { get; set; }
    public Spell spell { get; set; }
    public float speed { get; set; }
    public float duration { get; set; }

    private void Start()
    {
        if(duration > 0)
            Destroy(gameObject, duration);
    }

    void OnTriggerEnter(Collider col)
    {
    }
}
