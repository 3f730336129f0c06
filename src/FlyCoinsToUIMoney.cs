using UnityEngine;

public class FlyCoinsToUIMoney : MonoBehaviour
{
    [HideInInspector]
    public Transform CoinsToUI; // позиция монетки в UI
    [HideInInspector]
    public bool Act;
    [HideInInspector]
    public bool OnlyFly;
    public GameObject Roditel;
    float ClampY;
    float Ogr;
    public float SpeedFly;
    float Alpha = 255;
    SpriteRenderer Img;
    private void Start()
    {
        Img = GetComponent<SpriteRenderer>();
    }
    private void FixedUpdate()
    {
        if (Act)
        {
            Vector3 targetdir = CoinsToUI.position - transform.position;
            targetdir.Normalize();
            if (OnlyFly == false)
                transform.Translate(targetdir * SpeedFly);
            else
                transform.Translate(targetdir * SpeedFly/5);

            Ogr = CoinsToUI.position.y - 0.85f; // где находится монетка в UI
            // y may not rise above 0.85 below the UI coin; the lower bound is effectively open.
            ClampY = Mathf.Clamp(transform.position.y, CoinsToUI.position.y - 10000, Ogr); // чтобы не уходила выше , а текла к монетке
            transform.position = new Vector3(transform.position.x, ClampY, transform.position.z);

            // Alpha is distance/30, e.g. 15 units gives 0.5, and 30 or more stays fully opaque.
            Alpha = Vector3.Distance(CoinsToUI.position, transform.position) / 30; // уменьшает прозрачность монеты, когда она близится к монетке в UI
            Alpha = Mathf.Clamp(Alpha, 0, 1);
            Img.color = new Color(1, 1, 1, Alpha);
            
            // OnlyFly makes Dob run once per coin. After that the coin drifts at a fifth of the
            // speed until it is destroyed 0.1 s later; the parent coin stays, so its achievement
            // check in Money.Update still runs.
            if (OnlyFly == false && Alpha < 0.1f)
            {
                Roditel.GetComponent<Money>().Dob();
                OnlyFly = true;
                Invoke("Destroy", 0.1f);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming breaks the call.
    /// </summary>
    private void Destroy()
    {
        Destroy(gameObject);
    }
}
