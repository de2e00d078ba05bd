using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class GooglePlayGamesBallHit : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .Build();
        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        // First try a silent sign-in with no dialog.
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            SignInCallback(success);
            // Only when the silent attempt has failed does this open the interactive consent flow.
            if (!success) SignIn();
        }, true);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.Log("(BallHit) Signed in! as: " + Social.localUser.userName);



        }
        else
        {
            Debug.Log("(BallHit) Sign-in failed...");
        }
    }

    /// <summary>
    /// This works as a toggle. It signs in when signed out, but signs out when already
    /// authenticated.
    /// </summary>
    public void SignIn()
    {


        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Sign in with Play Game Services, showing the consent dialog
            // by setting the second parameter to isSilent=false.
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);

        }
        else
        {
            // Sign out of play games
            PlayGamesPlatform.Instance.SignOut();



        }

    }
}
