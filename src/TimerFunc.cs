using UnityEngine;

/// <summary>
/// Таймер для Invoker: считает время в реальном времени (работает и при timeScale = 0), затем один раз вызывает func и удаляет свой объект
/// </summary>
public class TimerFunc : MonoBehaviour
{
    public Invokable func;
    public float _time;

    private void Update()
    {
        _time -= Time.unscaledDeltaTime;
        if (_time <= 0)
        {
            Destroy(gameObject);
            func();
        }
    }
}
