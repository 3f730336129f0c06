using UnityEngine;

/// <summary>
/// Босс на последнем уровне, ищется по тегу "Boss"
/// </summary>
public class Boss : MonoBehaviour
{
    [HideInInspector]
    public bool Active; // Босс появился и атакует
    public SpriteRenderer SprBoss; // Картинка босса, включается при его появлении
}
