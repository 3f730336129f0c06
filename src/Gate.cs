/*
 * GateLighting slides Tr along its up axis and reverses when Tr comes within Distance of either
 * end marker. GateLightingAttack, on the hazard itself, damages the player within 1 unit and then
 * waits 5 seconds before it can hit again.
 */
using UnityEngine;

// Пилы перекрытия
public class GateLighting : MonoBehaviour
{
    public Transform Side1; // правая сторона
    public Transform Side2; // левая сторона
    public Transform Tr;
    private bool LeftToRight;
    public float Distance;
    public float UsedSpeedForward;

    private void Update() 
    {
        // The speed is divided by 40, so UsedSpeedForward 40 moves 1 unit per second. LeftToRight
        // picks the sign of the step.
        Tr.localPosition -= LeftToRight ? Tr.up * UsedSpeedForward / 40f * Time.deltaTime : -Tr.up * UsedSpeedForward / 40f * Time.deltaTime;
        // Reaching Side2 clears the flag and reaching Side1 sets it, which makes Tr bounce between
        // them.
        if (Vector3.Distance(Tr.position, Side2.position) <= Distance) {
            LeftToRight = false;
        }
        else if (Vector3.Distance(Tr.position, Side1.position) <= Distance) {
            LeftToRight = true;
        }
    }
}

/// <summary>
/// Скрипт для урона по игроку, оно встроен у врага и подрубается по необходимости через персонажа
/// </summary>
public class GateLightingAttack : MonoBehaviour
{
    private Transform PlayerTr;
    private Transform Tr;
    public int AttackHelth;
    private float Ozhidanie;

    private void Start() {
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        Tr = transform;
    }

    private void Update() {
        // Ozhidanie is the cooldown left after a hit. Damage is only checked once it has run out.
        if (Ozhidanie <= 0f) {
            if (Vector3.Distance(PlayerTr.position,Tr.position) <= 1f) {
                PlayerTr.GetComponent<PlayerController>().RespawnPlayer(AttackHelth,"Laser",this.gameObject);
                Ozhidanie = 5f;
            }
        }
        else {
            Ozhidanie -= Time.deltaTime;
        }
    }
}
