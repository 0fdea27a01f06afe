/*
 * Destroys the whole game object this component sits on whenever DestroyMe is invoked.
 */
using UnityEngine;

[AddComponentMenu("Wizard World/Destroy Tween Object")]
public class DestroyTweenObject : MonoBehaviour
{
    void DestroyMe()
    {
        Destroy(gameObject);
    }
}
