/*
 * Checks the game scripts against the stub engine. Each test builds only the objects it needs,
 * sends the engine's messages itself, and asserts on component fields, stored preferences or
 * captured console output. Menu() gives the shop and ad tests a fresh two-item menu with cleared
 * preferences. Together the tests cover ball torque, mass and material, collision sounds, field
 * detection, buying and choosing balls, ad rewards and sign-in.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Instrumentation;
using Xunit;

// Unity's state (PlayerPrefs, Input, the ad and sign-in singletons) is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test captures into its own writer
    /// everything that Debug.Log and the audio stubs print.
    /// </summary>
    public GameTests() => Console.SetOut(output);

    [Fact]
    public void RollAppliesTorqueMassAndMaterial()
    {
        var ballObject = new GameObject("ball");
        var body = ballObject.AddComponent<Rigidbody>();
        var material = ballObject.AddComponent<SphereCollider>().material;
        var ball = ballObject.AddComponent<Ball>();
        ball.ballSpeed = 10f;
        ball.massMultiplier = 2f;
        ball.mounciness = 0.5f;
        ball.frictionCombine = PhysicMaterialCombine.Maximum;
        Input.axes["Horizontal"] = 1f;
        Input.axes["Vertical"] = 0.5f;
        Time.deltaTime = 0.02f;

        ballObject.SendMessage("Update");

        // Horizontal 1 and Vertical 0.5, scaled by speed 10 and deltaTime 0.02, give the expected
        // torque (0.2, 0, 0.1).
        Assert.Equal(new Vector3(1f, 0, 0.5f) * 10f * 0.02f, body.torque);
        Assert.Equal(2f, body.mass);
        Assert.Equal(0.5f, material.bounciness);
        Assert.Equal(PhysicMaterialCombine.Maximum, material.frictionCombine);
    }

    [Fact]
    public void RimNetAndOtherObjectsSoundAsTagged()
    {
        var ballObject = new GameObject("ball");
        ballObject.AddComponent<AudioSource>();
        var sound = ballObject.AddComponent<BallSound>();
        sound.rimSound = new AudioClip { name = "rim" };
        sound.bounceSound = new AudioClip { name = "bounce" };
        string Hit(string tag)
        {
            // Clearing before each hit leaves only that hit's output, so the empty string for NET
            // means no sound was logged.
            output.GetStringBuilder().Clear();
            ballObject.SendMessage("OnCollisionEnter", new Collision(new GameObject(tag) { tag = tag }));
            return output.ToString().Trim();
        }

        Assert.Equal("sound: rim", Hit("RIM"));
        Assert.Equal("", Hit("NET"));
        Assert.Equal("sound: bounce", Hit("Untagged"));
    }

    [Fact]
    public void FieldSeesOnlyTheBall()
    {
        var detector = new GameObject("field").AddComponent<FieldBallDetector>();
        var ball = new Collision(new GameObject("ball") { tag = "BALL" });
        var wall = new Collision(new GameObject("wall"));

        // The wall's enter and exit never change the result; it is true only between the
        // BALL-tagged object's enter and exit.
        detector.gameObject.SendMessage("OnCollisionEnter", wall);
        Assert.False(detector.isBallCollider());
        detector.gameObject.SendMessage("OnCollisionEnter", ball);
        detector.gameObject.SendMessage("OnCollisionExit", wall);
        Assert.True(detector.isBallCollider());
        detector.gameObject.SendMessage("OnCollisionExit", ball);
        Assert.False(detector.isBallCollider());
    }

    static MainMenu Menu()
    {
        // PlayerPrefs is static and outlives each test, so clearing it makes every menu start with
        // zero stars and with NORMAL unlocked and active.
        PlayerPrefs.DeleteAll();
        var menu = new GameObject("menu").AddComponent<MainMenu>();
        menu.textStars = new GameObject("stars").AddComponent<Text>();
        menu.ballItems = new[] { BallItem.BallType.NORMAL, BallItem.BallType.POOL }.Select(type =>
        {
            var item = new GameObject(type.ToString(), menu.gameObject).AddComponent<BallItem>();
            item.ballType = type;
            item.maskLocked = new GameObject("maskLocked");
            item.imageCheck = new GameObject("imageCheck");
            item.prefabBall = new GameObject("prefabBall");
            item.textPrice = new GameObject("textPrice").AddComponent<Text>();
            item.soundUnlock = item.gameObject.AddComponent<AudioSource>();
            return item;
        }).ToArray();
        menu.gameObject.SendMessage("Start");
        foreach (var item in menu.ballItems) item.gameObject.SendMessage("Start");
        return menu;
    }

    [Fact]
    public void ShopSelectsBuysOrRefuses()
    {
        var menu = Menu();
        var normal = menu.ballItems[0];
        var pool = menu.ballItems[1];
        BallItem[] Checked()
        {
            // The checked image is read only after each item's Update has run.
            foreach (var item in menu.ballItems) item.gameObject.SendMessage("Update");
            return menu.ballItems.Where(item => item.imageCheck.activeSelf).ToArray();
        }
        Assert.True(pool.maskLocked.activeSelf && pool.textPrice.gameObject.activeSelf);
        Assert.True(normal.prefabBall.activeSelf && !pool.prefabBall.activeSelf);
        Assert.Equal("200", pool.textPrice.text);

        // 199 is one star short of POOL's price of 200, so the purchase is refused, POOL stays
        // locked and NORMAL remains the only checked item.
        PreferenceUtils.setStars(199);
        pool.SetActiveBall();
        Assert.True(PreferenceUtils.isLockedBall(BallItem.BallType.POOL));
        Assert.Equal(new[] { normal }, Checked());

        // Exactly 200 buys it: 200 minus 200 leaves 0 shown, and POOL becomes unlocked and active.
        PreferenceUtils.setStars(200);
        pool.SetActiveBall();
        Assert.Equal("0", menu.textStars.text);
        Assert.False(pool.maskLocked.activeSelf || pool.textPrice.gameObject.activeSelf);
        Assert.Equal(new[] { pool }, Checked());
        Assert.True(pool.prefabBall.activeSelf && !normal.prefabBall.activeSelf);

        normal.SetActiveBall();
        Assert.Equal(new[] { normal }, Checked());
        Assert.False(PreferenceUtils.isLockedBall(BallItem.BallType.POOL));
    }

    [Fact]
    public void VideoEarnsStarsOnlyWhenRewardedAndBannerLoads()
    {
        var menu = Menu();
        var ads = new GameObject("ads").AddComponent<GoogleAdsBalHit>();
        ads.mainMenu = menu;
        ads.gameObject.SendMessage("Start");
        // The stub banner logs its unit, size and position, so the text must appear once Start has
        // run.
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID 320x50 at Bottom", output.ToString());

        // The stub video plays straight through to its reward. After the Update pass, stars are
        // expected to be 0 + 50, the menu's rewardForWatchAd.
        ads.ShowRewardedAd();
        ads.gameObject.SendMessage("Update");
        Assert.Equal(50, PreferenceUtils.getStars());
        Assert.Equal("50", menu.textStars.text);

        // A close with no reward before it must pay nothing, leaving 50.
        ads.HandleRewardBasedVideoClosed(null, EventArgs.Empty);
        ads.gameObject.SendMessage("Update");
        Assert.Equal(50, PreferenceUtils.getStars());

        // The stub's Show does nothing unless loaded again, so this second reward of 50 + 50 = 100
        // shows that a new video was loaded after the first.
        ads.ShowRewardedAd();
        ads.gameObject.SendMessage("Update");
        Assert.Equal("100", menu.textStars.text);
    }

    [Fact]
    public void SignInTogglesThePlayer()
    {
        var playGames = new GameObject("playGames").AddComponent<GooglePlayGamesBallHit>();
        playGames.gameObject.SendMessage("Start");
        // Start is expected to try a silent sign-in first, which fails with no signed-in player,
        // and then the dialog sign-in, which signs in the machine's user.
        Assert.Contains("(BallHit) Sign-in failed...\n(BallHit) Signed in! as: " + Environment.UserName, output.ToString());
        Assert.True(Social.localUser.authenticated);

        // SignIn on a signed-in player signs out, as the false check shows; another SignIn and
        // Start then leave the player signed in.
        playGames.SignIn();
        Assert.False(PlayGamesPlatform.Instance.localUser.authenticated);
        playGames.SignIn();
        playGames.gameObject.SendMessage("Start");
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
    }
}
