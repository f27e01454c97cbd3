// The start: does the engine's part for the game's scripts and no more. It builds each scene's
// objects when the stand-in loads it (a plain GameObject stands for any art), presses the buttons
// and keys as the players would, and steps the frames, printing each scene it enters, each change
// of the fat values and the winner.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // Subscribed before the first LoadScene so the Start scene is built too; every later load
        // builds its own objects before the scripts look for them.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("Scene: " + scene.name);
            Build(scene.name);
        };
        SceneManager.LoadScene("Start");
        GameObject.Find("Menu").GetComponent<start_button_manager>().startgame();
        // Find sees only active objects, so Choice must already have been built by the
        // ChoosePlayer load.
        var choice = GameObject.Find("Choice").GetComponent<UI_button_manager>();
        choice.choose_girl1();
        choice.choose_girl3();
        Engine.Step(75);
        GameObject.Find("Maps").GetComponent<Map_choose_logic>().loadscense1();
        Play(30);
        KeyCode[] throws = { KeyCode.Space, KeyCode.Return, KeyCode.Space, KeyCode.Space, KeyCode.Space };
        // Space is player one's throw key and Return player two's. TakeWhile checks before each
        // key, so pressing stops once either winner banner is active; Find ignores the inactive
        // ones.
        foreach (KeyCode key in throws.TakeWhile(_ => GameObject.Find("Player1Win") == null && GameObject.Find("Player2Win") == null))
        {
            // The throw comes on release, so the key is held for three frames and then let go; 200
            // frames pass before the next key.
            Input.SetKey(key, true);
            Play(3);
            Input.SetKey(key, false);
            Play(200);
        }
        Console.WriteLine(GameObject.Find("Player1Win") != null ? "Player1Win is shown" : GameObject.Find("Player2Win") != null ? "Player2Win is shown" : "No winner");
    }

    /// <summary>
    /// Starts at (-1, -1) so the first frame of Play prints unless both values are -1.
    /// </summary>
    static (int, int) shown = (-1, -1);

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
            if (shown != (GameData.player1FatValue, GameData.player2FatValue))
            {
                shown = (GameData.player1FatValue, GameData.player2FatValue);
                Console.WriteLine($"Fat values: player one {shown.Item1}, player two {shown.Item2}");
            }
        }
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        // Parent first, then activity. An object made inactive here gets no Awake from components
        // added later, as AddComponent sends it only to active objects.
        obj.transform.parent = parent;
        obj.SetActive(active);
        return obj;
    }

    static void Build(string scene)
    {
        switch (scene)
        {
            case "Start":
                Make("Menu").AddComponent<start_button_manager>();
                break;
            case "ChoosePlayer":
                var choice = Make("Choice").AddComponent<UI_button_manager>();
                (choice.gameobject1, choice.gameobject2, choice.gameobject3, choice.gameobject4) = (Display(1), Display(2), Display(3), Display(4));
                (choice.b1, choice.b2, choice.b3, choice.b4) = (Button(1), Button(2), Button(3), Button(4));
                break;
            case "ChooseMap":
                Make("Maps").AddComponent<Map_choose_logic>();
                break;
            case "Game":
            case "Game2":
            case "Game3":
                Match();
                break;
        }
    }

    /// <summary>A character on the choice screen: its picture, then player two's and player one's markers.</summary>
    static GameObject Display(int n)
    {
        GameObject display = Make("Girl" + n, null, false);
        display.AddComponent<SpriteRenderer>();
        Make("Player2Marker", display.transform).AddComponent<SpriteRenderer>().enabled = false;
        Make("Player1Marker", display.transform).AddComponent<SpriteRenderer>().enabled = false;
        return display;
    }

    static GameObject Button(int n)
    {
        GameObject button = Make("Button" + n);
        button.AddComponent<Button>();
        return button;
    }

    static void Match()
    {
        var ui = Make("UI").AddComponent<UIMannger>();
        ui.winnertext = Make("WinnerText");
        ui.winnertext.AddComponent<Text>();
        (ui.die_thing, ui.return_thing) = (Make("Die", null, false), Make("Return", null, false));
        (ui.player1win, ui.player2win) = (Make("Player1Win", null, false), Make("Player2Win", null, false));
        // One prefab per BulletType, in the enum's order, shared by both throwers.
        GameObject[] bullets = Enum.GetValues<BulletType>().Select(Bullet).ToArray();

        // The lines turn -45 and 45 about Z, mirror images for the two sides.
        GameObject left = Player("PlayerLeft", out GameObject creator, out GameObject thrower, -45);
        left.AddComponent<CharactorA>().aimed = Make("Aimed", left.transform, false);
        var creator1 = creator.AddComponent<player1Creater>();
        (creator1.girl1, creator1.girl2, creator1.girl3, creator1.girl4) = (Girl(1), Girl(2), Girl(3), Girl(4));
        thrower.AddComponent<Throw_logic_manager>().BulletDic = bullets;
        thrower.GetComponentInChildren<Line>().gameObject.AddComponent<Player1LineChange>();
        left.AddComponent<Player1_hand_logic>();
        // Moved last: setting position shifts every child by the same offset, so the creator,
        // thrower and line built at the origin follow the player.
        left.transform.position = new Vector3(-20, 0, 0);

        GameObject right = Player("PlayerRight", out creator, out thrower, 45);
        right.AddComponent<CharactorB>().aimed = Make("Aimed", right.transform, false);
        var creator2 = creator.AddComponent<player2Creater>();
        (creator2.girl1, creator2.girl2, creator2.girl3, creator2.girl4) = (Girl(1), Girl(2), Girl(3), Girl(4));
        thrower.AddComponent<Throw_logic_manager2>().BulletDic = bullets;
        thrower.GetComponentInChildren<Line>().gameObject.AddComponent<Player2LineChange>();
        right.AddComponent<Player2_hand_logic>();
        right.transform.position = new Vector3(20, 0, 0);
    }

    /// <summary>A player: its collider, its character's creator, and a thrower with its sound and aim line.</summary>
    static GameObject Player(string name, out GameObject creator, out GameObject thrower, float lineZ)
    {
        GameObject player = Make(name);
        player.tag = "Player";
        player.AddComponent<Collider>().radius = 1;
        creator = Make("Creator", player.transform);
        thrower = Make("Thrower", player.transform);
        thrower.AddComponent<AudioSource>();
        Make("Line", thrower.transform).AddComponent<Line>().transform.eulerAngles = new Vector3(0, 0, lineZ);
        return player;
    }

    /// <summary>A character prefab: an inactive object with its Animator.</summary>
    static GameObject Girl(int n)
    {
        GameObject girl = Make("Girl" + n);
        girl.AddComponent<Animator>();
        girl.SetActive(false);
        return girl;
    }

    /// <summary>A bullet prefab: an inactive root whose Body flies, with its sprite, particles and hit effect.</summary>
    static GameObject Bullet(BulletType type)
    {
        GameObject root = Make(type.ToString());
        GameObject body = Make("Body", root.transform);
        var logic = body.AddComponent<Throw_logic>();
        logic.type = type;
        // A trigger, so touching a player sends OnTriggerEnter to both rather than
        // OnCollisionEnter.
        body.AddComponent<Collider>().isTrigger = true;
        if (type == BulletType.TraceBullet)
            body.AddComponent<liziMove>();
        Make("Sprite", root.transform).AddComponent<SpriteRenderer>();
        Make("Particles", root.transform).AddComponent<ParticleSystem>();
        logic.Effect_kick = Make("Effect_kick", root.transform, false);
        // Deactivated only after its parts are added, so the Throw_logic above gets Awake on the
        // prefab itself.
        root.SetActive(false);
        return root;
    }
}
