/*
 * Holds a multi-line text note that is edited in the inspector and has no runtime behaviour.
 */
using UnityEngine;

public class MessegeInInspector : MonoBehaviour
{
    [TextArea()]
    public string Messege;
}
