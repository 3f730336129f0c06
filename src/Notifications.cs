/*
 * Does nothing at run time; its only method, Start, is empty.
 */
using UnityEngine;

public class Notifications : MonoBehaviour
{
    void Start()
    {
    }
}
