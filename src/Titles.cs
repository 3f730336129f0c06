/*
 * A credits screen. It can only be exited after 10 seconds and exits by itself after 30. Exiting
 * plays the Exit animation and calls RG.ExitToMenu one second later through Invoker.
 */
using UnityEngine;

public class Titles : MonoBehaviour
{
    public ResultsGame RG;
    private float _timeFreez = 10f, _timeAutoExit = 30f;
    public void Exit()
    {
        if (_timeFreez <= 0)
        {
            GetComponent<Animator>().Play("Exit");
            Invoker.InvokeDelayed(Ext, 1f);
        }
    }

    void Ext()
    {
        RG.ExitToMenu();
    }

    private void Update()
    {
        // Unscaled time keeps both timers running even when timeScale is 0.
        _timeFreez -= Time.unscaledDeltaTime;
        _timeAutoExit -= Time.unscaledDeltaTime;
        if(_timeAutoExit <= 0)
        {
            // Pushed far out so the automatic exit fires only once.
            _timeAutoExit = 1000f;
            Exit();
        }
    }
}
