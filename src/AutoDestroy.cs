using UnityEngine;

/// <summary>
/// Удаляет свой объект спустя заданное время (подобранные щит и часы, всплывающие тексты комбо)
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    [Tooltip("Через сколько секунд объект будет удален")]
    public float TimeDestroy = 1f;

    public void StartAutoDestroy()
    {
        Destroy(gameObject, TimeDestroy);
    }
}
