// The start: plays Unity's part and no more (the scene, Start, then Update after each command).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Objects made through Add are kept in creation order, and only they receive Start and Update. An
// item's child objects and an unknown hit target are made directly, so they get neither.
var objects = new List<GameObject>();
GameObject Add(string name, GameObject parent = null)
{
    var gameObject = new GameObject(name, parent);
    objects.Add(gameObject);
    return gameObject;
}

var menu = Add("menu").AddComponent<MainMenu>();
menu.textStars = Add("stars").AddComponent<Text>();
// Items are later indexed by (int)type, so this relies on each type's value matching its position
// in Enum.GetValues, which lists values in ascending order.
menu.ballItems = Enum.GetValues<BallItem.BallType>().Select(type =>
{
    var item = Add(type.ToString(), menu.gameObject).AddComponent<BallItem>();
    item.ballType = type;
    item.maskLocked = new GameObject("maskLocked");
    item.imageCheck = new GameObject("imageCheck");
    item.prefabBall = new GameObject("prefabBall");
    item.textPrice = new GameObject("textPrice").AddComponent<Text>();
    item.soundUnlock = item.gameObject.AddComponent<AudioSource>();
    item.soundUnlock.clip = new AudioClip { name = "unlock" };
    return item;
}).ToArray();

var ads = Add("ads").AddComponent<GoogleAdsBalHit>();
ads.mainMenu = menu;
var playGames = Add("playGames").AddComponent<GooglePlayGamesBallHit>();

var ballObject = Add("ball");
// Per the field test, the detector counts only objects tagged BALL.
ballObject.tag = "BALL";
var ball = ballObject.AddComponent<Ball>();
ball.ballSpeed = 10f;
var body = ballObject.AddComponent<Rigidbody>();
ballObject.AddComponent<SphereCollider>();
ballObject.AddComponent<AudioSource>();
var sound = ballObject.AddComponent<BallSound>();
sound.rimSound = new AudioClip { name = "rim" };
sound.bounceSound = new AudioClip { name = "bounce" };
var field = Add("field").AddComponent<FieldBallDetector>();
// Per the sound test, a hit on RIM plays the rim clip, a hit on NET plays nothing, and any other
// tag plays the bounce clip.
Add("rim").tag = "RIM";
Add("net").tag = "NET";

// Start goes once to every registered object before any command is read.
foreach (var gameObject in objects) gameObject.SendMessage("Start");

string line;
while ((line = Console.ReadLine()?.Trim()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Numbers parse with the invariant culture, so 0.5 works in any locale. After the Update pass,
    // roll 1 0.5 with speed 10 and deltaTime 0.02 gives torque (0.2, 0, 0.1).
    if (words.Length == 3 && words[0] == "roll" && float.TryParse(words[1], CultureInfo.InvariantCulture, out var horizontal)
        && float.TryParse(words[2], CultureInfo.InvariantCulture, out var vertical))
        (Input.axes["Horizontal"], Input.axes["Vertical"]) = (horizontal, vertical);
    else if (words.Length == 2 && (words[0] == "hit" || words[0] == "leave"))
    {
        // The ball itself is skipped so that hit ball cannot collide it with itself. An unknown
        // name gives a fresh untagged object that is not registered.
        var other = objects.FirstOrDefault(o => o.name == words[1] && o != ballObject) ?? new GameObject(words[1]);
        var message = words[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit";
        // Both sides get the message, each with the other as the collision's object.
        ballObject.SendMessage(message, new Collision(other));
        other.SendMessage(message, new Collision(ballObject));
    }
    else if (words.Length == 2 && words[0] == "ball" && Enum.TryParse(words[1], true, out BallItem.BallType type) && Enum.IsDefined(type))
        menu.ballItems[(int)type].SetActiveBall();
    else if (line == "ad")
        ads.ShowRewardedAd();
    else if (line == "signin")
        playGames.SignIn();
    else
    {
        // Bad input skips the Update pass and the status line.
        Console.WriteLine("commands: roll H V | hit NAME | leave NAME | ball TYPE | ad | signin");
        continue;
    }

    foreach (var gameObject in objects) gameObject.SendMessage("Update");
    var active = menu.ballItems.Where(item => item.imageCheck.activeSelf).Select(item => item.ballType);
    var locked = menu.ballItems.Where(item => item.maskLocked.activeSelf).Select(item => item.ballType);
    Console.WriteLine($"stars {menu.textStars.text} | active {string.Join(",", active)} | locked {string.Join(",", locked)}"
        + $" | torque {body.torque} mass {body.mass.ToString(CultureInfo.InvariantCulture)} | ball on field {field.isBallCollider()}");
}
