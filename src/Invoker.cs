/*
 * Runs a function after a delay by creating a new empty GameObject with a TimerFunc component and
 * handing it the function and the delay in seconds.
 */
using UnityEngine;

public class Invoker : MonoBehaviour
{
    public Invokable func;

    public static void InvokeDelayed(Invokable func, float delaySeconds)
    {
        GameObject gameObject = new GameObject();
        gameObject.AddComponent<TimerFunc>();
        
        TimerFunc timerFunc = gameObject.GetComponent<TimerFunc>();
        timerFunc.func = func;
        timerFunc._time = delaySeconds;
    }
}
