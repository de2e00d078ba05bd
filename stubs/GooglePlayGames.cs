// Stand-in for Google Play Games: no sign-in service is reached. A silent sign-in succeeds only while
// a player is signed in; one with the dialog signs in the machine's user.
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public string userName { get; internal set; } = "";
        public bool authenticated { get; internal set; }
    }

    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) =>
            Instance ??= new PlayGamesPlatform();

        public static void Activate() => Social.localUser = Instance.localUser;

        public void Authenticate(Action<bool> callback, bool silent)
        {
            if (!silent)
            {
                localUser.userName = Environment.UserName;
                localUser.authenticated = true;
            }
            callback(localUser.authenticated);
        }

        public void SignOut()
        {
            localUser.userName = "";
            localUser.authenticated = false;
            if (DebugLogEnabled) Debug.Log("Play Games: signed out");
        }
    }
}
