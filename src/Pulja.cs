/*
 * Projectile that flies along its local up axis at Speed, set every physics step; on touching a
 * Player-tagged collider it subtracts Uron from that player's UsedHelth, refreshes the health text
 * and destroys itself, otherwise it self-destructs after ten seconds.
 */
using UnityEngine;

public class Pulja : MonoBehaviour {
    
    [HideInInspector]
    public int Uron;

    [HideInInspector]
    public float Speed;

    /// <summary>
    /// Lifetime in scaled seconds; it stops counting down while Time.timeScale is 0.
    /// </summary>
    private float Samounichtozhenie = 10;

    private Rigidbody rb;

    private void Start()
    {

        rb = GetComponent<Rigidbody>();

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {

          other.gameObject.GetComponent<PlayerController>().UsedHelth = other.gameObject.GetComponent<PlayerController>().UsedHelth - Uron;

          other.gameObject.GetComponent<PlayerController>().HelthText.text = other.gameObject.GetComponent<PlayerController>().UsedHelth.ToString();


          Destroy(gameObject);

        }

    }

    private void Update()
    {

        Samounichtozhenie -= Time.deltaTime;

        if(Samounichtozhenie <= 0)
        {

            Destroy(gameObject);

        }


    }

    private void FixedUpdate()
    {

        rb.velocity = transform.up * Speed;
        
        
    }

}
