using UnityEngine;
using SA.CrossPlatform.GameServices;

public class Auth : MonoBehaviour
{
    /// <summary>
    /// Переменная которая показывает авторизовались ли мы успешно и результат обрабатывается везде где угодно
    /// </summary>
    public static bool GoodAuth;

    void Start() 
    {
        // This object survives scene loads, so the sign-in result in GoodAuth stays available.
        DontDestroyOnLoad(this.gameObject);
        // Sign-in starts 3 seconds after launch.
        Invoke("StartAuth",3f);
    }
    
    private void StartAuth()
    {
        UM_GameService.SignInClient.SingIn((result) => {
			// Only success sets the flag; a failed sign-in leaves GoodAuth false.
			if (result.IsSucceeded)
            {
				GoodAuth = true;
            }
		});
    }
}
