/*
 * Moves the Enemy transform back and forth between Point1 and Point2 at Speed scaled by the shared
 * PlayerController.TimeFreezeForHour factor, with the ToLeft flag choosing which point is the
 * current target.
 */
using UnityEngine;

public class EnemyPlatform : MonoBehaviour
{
    public Transform Enemy;
    public Transform Point1;
    public Transform Point2;
    [Range(0.1f,10f)]public float Speed;

    [Tooltip("Если тру, то сначала платформа поедет в левую сторону, если фолс, то в правую")]
    public bool ToLeft;

    private void Start() {
        // The two points only act as markers, so their sprites are hidden once the scene starts.
        Point1.GetComponent<SpriteRenderer>().enabled = false;
        Point2.GetComponent<SpriteRenderer>().enabled = false;
    }

    private void Update()
    {
        if (ToLeft){
            Vector3 direction = Point1.position - Enemy.position;
            direction.Normalize();
            Enemy.Translate(direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World);
            // The enemy turns when it is within 1 unit of the point, not exactly on it. With Speed
            // 5, a factor of 1 and 60 fps, each step is about 0.08 units, so the turn happens
            // before it reaches the point.
            if (Vector3.Distance(Enemy.position, Point1.position) < 1f){
                ToLeft = false;
            }
        } else {
            Vector3 direction = Point2.position - Enemy.position;
            direction.Normalize();
            Enemy.Translate(direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World);
            if (Vector3.Distance(Enemy.position, Point2.position) < 1f){
                ToLeft = true;
            }
        }
    }
}
