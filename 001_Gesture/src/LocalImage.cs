using UnityEngine;

public class LocalImage : MonoBehaviour
{
}
