/*
 * When the player enters this trigger, it stops the in-game timer, hides the control buttons and
 * puts the player's controller into its finish state, passing it the end point's position and a
 * direction string.
 */
using UnityEngine;

public class DisabledUpravlenie : MonoBehaviour
{
    private Menu Menus;
    [HideInInspector]
    public Transform EndPoint;
    [HideInInspector]
    Vector2 PosEndPoint;
    [HideInInspector]
    public string Napravlenie;
    void Start()
    {
        // Start needs an object tagged Canvas that carries a Menu component, or it throws.
        Menus = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Menu>();
        // EndPoint's position is read only once here, so later moves of EndPoint are not passed on
        // to the player.
        PosEndPoint = EndPoint.transform.position;
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Menus.StartTimeInGameBool = false;
            for (int i = 0; i < Menus.Buttons.Length; i++)
            {
                Menus.Buttons[i].SetActive(false);
                other.GetComponent<PlayerController>().AnimationButtonUpr[0].Play("Ubr");
                other.GetComponent<PlayerController>().AnimationButtonUpr[1].Play("Ubr");
            }
            PlayerController Play = other.GetComponent<PlayerController>();
            Play.VyravnivanieInFinish = true;
            Play.AutoDestruction = false;
            Play.StartOtsctetTimeHelth = false;
            Play.FinishBool = true;
            Play.PosEndPoint = PosEndPoint;
            Play.Napravlenie = Napravlenie;
            Play.ButtonPause.GetComponent<Animator>().Play("Closed");
            Play.DeactGravityLineRendererVoid();
        }
    }
}
