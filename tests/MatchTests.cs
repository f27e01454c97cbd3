using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchTests : EngineTest
{
    /// <summary>PlayerLeft at the origin and PlayerRight 4 to its right, each with its reactions.</summary>
    static (CharactorA left, CharactorB right) Players()
    {
        var left = Make<CharactorA>("PlayerLeft");
        var right = Make<CharactorB>("PlayerRight");
        foreach (CharactorA player in new[] { left, right })
        {
            player.tag = "Player";
            // Both players get radius 1 and stand 4 apart, so they never overlap each other. A
            // bullet with the default radius 0.5 touches a player only within 1.5 of its centre.
            player.gameObject.AddComponent<Collider>().radius = 1;
            // The Aimed marker starts inactive; the homing test expects it switched on while a
            // bullet tracks that player.
            player.aimed = Make("Aimed", player.transform, false);
        }
        right.transform.position = new Vector3(4, 0, 0);
        return (left, right);
    }

    /// <summary>A bullet prefab as the throw managers copy it: an inactive root whose child flies.</summary>
    static GameObject Bullet(BulletType type)
    {
        GameObject root = Make(type.ToString());
        var logic = Make<Throw_logic>("Body", root.transform);
        logic.type = type;
        logic.gameObject.AddComponent<Collider>().isTrigger = true;
        if (type == BulletType.TraceBullet)
            logic.gameObject.AddComponent<liziMove>();
        Make<SpriteRenderer>("Sprite", root.transform);
        Make<ParticleSystem>("Particles", root.transform);
        logic.Effect_kick = Make("Effect_kick", root.transform, false);
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// One template per BulletType value, in the order Enum.GetValues returns them, which is sorted
    /// by value.
    /// </summary>
    static GameObject[] Bullets() => System.Enum.GetValues<BulletType>().Select(Bullet).ToArray();

    static Throw_logic Shoot(BulletType type, float x, float angle, Charactor host)
    {
        // Angle is static on Throw_logic and shared by every bullet, so it is set before the copy
        // exists. Twenty frames then let the shot play out before the caller checks the results.
        Throw_logic.Angle = angle;
        GameObject bullet = Object.Instantiate(Bullet(type), new Vector3(x, 0, 0), Quaternion.identity);
        var logic = bullet.GetComponentInChildren<Throw_logic>();
        logic.host = host;
        Engine.Step(20);
        return logic;
    }

    /// <summary>A throw manager on the player, with its AudioSource and its aim Line.</summary>
    static T Thrower<T>(Transform player, float lineZ) where T : Component, new()
    {
        var thrower = Make<T>("Thrower", player);
        thrower.gameObject.AddComponent<AudioSource>();
        // The aim Line is turned about z: -90 for the left player's manager and 90 for the
        // right's, as the tests pass it.
        Make<Line>("Line", thrower.transform).transform.eulerAngles = new Vector3(0, 0, lineZ);
        thrower.transform.position = player.position;
        return thrower;
    }

    static (GameObject, GameObject, GameObject, GameObject) Girls()
    {
        GameObject Girl(int n)
        {
            GameObject girl = Make("Girl" + n);
            girl.AddComponent<Animator>();
            // Each template starts inactive; the creators are expected to copy the chosen one,
            // which the test then finds by its "(Clone)" name.
            girl.SetActive(false);
            return girl;
        }
        return (Girl(1), Girl(2), Girl(3), Girl(4));
    }

    static Animator Spawned(Component creator, string name)
    {
        Transform girl = GameObject.Find(name).transform;
        // The copy must share the creator's parent and take its world position, rotation and
        // scale.
        Assert.Same(creator.transform.parent, girl.parent);
        Assert.Equal(creator.transform.position, girl.position);
        Assert.Equal(creator.transform.rotation, girl.rotation);
        Assert.Equal(creator.transform.localScale, girl.localScale);
        return girl.GetComponent<Animator>();
    }

    [Fact]
    public void CreatorsSpawnTheChosenCharacterAndDriveItsAnimator()
    {
        (GameData.player1Choose, GameData.player2Choose) = (3, 2);
        // Choices 3 and 2 pick Girl3 for the left creator and Girl2 for the right.
        var one = Make<player1Creater>("Creator", Make("PlayerLeft").transform);
        (one.girl1, one.girl2, one.girl3, one.girl4) = Girls();
        var two = Make<player2Creater>("Creator", Make("PlayerRight").transform);
        (two.girl1, two.girl2, two.girl3, two.girl4) = Girls();
        // These are set before the first frame, so the spawned Girl3 is checked against position
        // (1, 2, 0), a half turn about y and scale 2. Player two's creator keeps the defaults.
        one.transform.position = new Vector3(1, 2, 0);
        one.transform.eulerAngles = new Vector3(0, 180, 0);
        one.transform.localScale = new Vector3(2, 2, 2);
        Engine.Step(1);
        Animator first = Spawned(one, "Girl3(Clone)"), second = Spawned(two, "Girl2(Clone)");
        Tap(KeyCode.W);
        Assert.True(first.GetBool("jump"));
        Tap(KeyCode.UpArrow);
        Assert.True(second.GetBool("jump"));
        // Two held frames leave the move parameter at 2, and one frame after release sets it back
        // to 0.
        Hold(KeyCode.D, 2);
        Assert.Equal(2f, first.GetFloat("move"));
        Engine.Step(1);
        Assert.Equal(0f, first.GetFloat("move"));
        Hold(KeyCode.RightArrow, 2);
        Assert.Equal(2f, second.GetFloat("move"));
        Engine.Step(1);
        Assert.Equal(0f, second.GetFloat("move"));
    }

    [Fact]
    public void PlayerOneStepsJumpsOnceUntilTheFloorAndBothPlayersTurn()
    {
        var player = Make<Player1contrller>("Player");
        var body = player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<Collider>();
        player.gameObject.AddComponent<player1Rotation>();
        // A tap of A moves player one 0.2 left and turns it to 180 about y; D undoes both.
        Tap(KeyCode.A);
        Assert.Equal((-0.2f, 180f), (Round(player.transform.position.x), Round(player.transform.eulerAngles.y)));
        Tap(KeyCode.D);
        Assert.Equal((0f, 0f), (Round(player.transform.position.x), Round(player.transform.eulerAngles.y)));
        Tap(KeyCode.W);
        Assert.Equal(8f, body.velocity.y);
        // With no floor touched since the last jump, a second W leaves the velocity at 8.
        Tap(KeyCode.W);
        Assert.Equal(8f, body.velocity.y);
        Make<Collider>("Floor").tag = "floor";
        Engine.Step(1);
        Tap(KeyCode.W);
        Assert.Equal(16f, body.velocity.y);
        var other = Make<player2Rotation>("Player2");
        Tap(KeyCode.LeftArrow);
        Assert.Equal(180f, Round(other.transform.eulerAngles.y));
        Tap(KeyCode.RightArrow);
        Assert.Equal(0f, Round(other.transform.eulerAngles.y));
    }

    [Fact]
    public void OtherMoversFollowTheKeysAndTheAxis()
    {
        var mover = Make<Playermove>("Mover");
        Tap(KeyCode.UpArrow);
        Tap(KeyCode.A);
        // Each tap moves the mover 0.1 along its key's axis; RightArrow then brings x back to 0.
        Assert.Equal((-0.1f, 0.1f), (Round(mover.transform.position.x), Round(mover.transform.position.y)));
        Tap(KeyCode.RightArrow);
        Assert.Equal(0f, mover.transform.position.x, 5);

        GameObject hero = Make("Hero");
        var body = hero.AddComponent<Rigidbody>();
        var control = hero.AddComponent<HeroColtrol>();
        (control.MoveSpeed, control.JumpHeight) = (3, 5);
        // With the axis at 1, one Space sets the velocity to MoveSpeed and JumpHeight, giving (3,
        // 5).
        Input.SetAxis("Horizontal", 1);
        Tap(KeyCode.Space);
        Input.SetAxis("Horizontal", 0);
        Assert.Equal((3f, 5f), (body.velocity.x, body.velocity.y));
        // While falling at -1, a second Space with the axis back at 0 changes neither component.
        body.velocity = new Vector3(3, -1, 0);
        Tap(KeyCode.Space);
        Assert.Equal((3f, -1f), (body.velocity.x, body.velocity.y));
    }

    [Fact]
    public void PlayerOneChargesThrowsAtPlayerTwoThenCoolsDown()
    {
        // Player two starts at 3, so the single hit at the end shows as a drop to 2.
        GameData.player2FatValue = 3;
        var (left, _) = Players();
        var manager = Thrower<Throw_logic_manager>(left.transform, -90);
        manager.BulletDic = Bullets();
        var line = Make<Player1LineChange>("Stretch", manager.transform);
        var hand = Make<Animator>("Hand", left.transform);
        left.gameObject.AddComponent<Player1_hand_logic>();
        Engine.Step(30);
        // Holding Space for 75 frames stretches the line to 2.5. The release frame fires a
        // ThrowThing of power 25 from the left player's position and resets the stretch to 1.
        Hold(KeyCode.Space, 75);
        Assert.Equal(2.5f, line.transform.localScale.x, 3);
        Engine.Step(1);
        Assert.Equal(1f, line.transform.localScale.x);
        GameObject bullet = GameObject.Find("ThrowThing(Clone)");
        var shot = bullet.GetComponentInChildren<Throw_logic>();
        Assert.Equal(25f, shot.Power, 3);
        Assert.Equal(Charactor.Left, shot.host);
        // The range allows for float error around 360.
        Assert.InRange(Throw_logic.Angle, 359.9f, 360.1f);
        Assert.Equal(left.transform.position, shot.transform.position);
        Assert.True(manager.GetComponent<AudioSource>().isPlaying);
        Assert.True(hand.GetBool("hand"));
        // The first shot is renamed so the Find below would only see a new throw; a tap straight
        // after firing is expected to fire nothing.
        bullet.name = "First";
        Tap(KeyCode.Space);
        Assert.Null(GameObject.Find("ThrowThing(Clone)"));
        // Ten frames later the first shot has reached player two and taken its value from 3 to 2.
        Engine.Step(10);
        Assert.Equal(2, GameData.player2FatValue);
    }

    [Fact]
    public void PlayerOnesSpecialBulletGoesBackOnlyOnGameAndGame3()
    {
        // Each pass loads a scene, which clears the objects at once outside a frame, so a fresh
        // manager is built. Alpha5 picks FatBullet and a tap fires it at power 20. Afterwards the
        // manager goes back to ThrowThing only on Game and Game3.
        foreach (var (scene, after) in new[] { ("Game", BulletType.ThrowThing), ("Game2", BulletType.FatBullet), ("Game3", BulletType.ThrowThing) })
        {
            SceneManager.LoadScene(scene);
            var manager = Thrower<Throw_logic_manager>(Make("PlayerLeft").transform, -90);
            manager.BulletDic = Bullets();
            Engine.Step(30);
            Tap(KeyCode.Alpha5);
            Tap(KeyCode.Space);
            var shot = GameObject.Find("FatBullet(Clone)").GetComponentInChildren<Throw_logic>();
            Assert.Equal(20f, shot.Power);
            Assert.Equal(after, manager.type);
        }
    }

    [Fact]
    public void PlayerTwoThrowsOnReturnOrKeypad0AndOnlyFatBulletStays()
    {
        GameData.player1FatValue = 3;
        var (left, right) = Players();
        var manager = Thrower<Throw_logic_manager2>(right.transform, 90);
        manager.BulletDic = Bullets();
        var line = Make<Player2LineChange>("Stretch", manager.transform);
        var hand = Make<Animator>("Hand", right.transform);
        right.gameObject.AddComponent<Player2_hand_logic>();
        Engine.Step(30);
        // BigBullet is set directly. 60 frames on Return give a stretch of 2.2 and a shot of power
        // 22 owned by the right player, after which the manager falls back to ThrowThing.
        manager.setBulletType(BulletType.BigBullet);
        Hold(KeyCode.Return, 60);
        Assert.Equal(2.2f, line.transform.localScale.x, 3);
        Engine.Step(1);
        var shot = GameObject.Find("BigBullet(Clone)").GetComponentInChildren<Throw_logic>();
        Assert.Equal((22f, Charactor.Right), (Round(shot.Power), shot.host));
        Assert.Equal(BulletType.ThrowThing, manager.type);
        Assert.True(manager.GetComponent<AudioSource>().isPlaying);
        Assert.True(hand.GetBool("hand"));
        // Thirty frames later the big shot has hit player one and taken its value from 3 to 1.
        Engine.Step(30);
        Assert.Equal(1, GameData.player1FatValue);
        // Keypad0 also fires, and unlike BigBullet a FatBullet leaves the type as it was.
        manager.setBulletType(BulletType.FatBullet);
        Tap(KeyCode.Keypad0);
        Assert.NotNull(GameObject.Find("FatBullet(Clone)"));
        Assert.Equal(BulletType.FatBullet, manager.type);
    }

    [Fact]
    public void HitsChangeTheFatValueByTypeAndOnlyAfterLeavingAPlayer()
    {
        var (left, right) = Players();
        (GameData.player1FatValue, GameData.player2FatValue) = (5, 1);
        // The shot starts inside the left player's circle, its own host, yet only the right player
        // loses value, going from 1 to 0.
        Throw_logic big = Shoot(BulletType.BigBullet, 0, 0, Charactor.Left);
        Assert.Equal(0, GameData.player2FatValue);
        GameObject root = big.transform.parent.gameObject;
        Assert.True(big.Effect_kick.activeSelf);
        // Radii 1 and 0.5 first meet 1.5 short of the right player at x 4, so the kick effect is
        // expected between x 2.5 and 3.5.
        Assert.InRange(big.Effect_kick.transform.position.x, 2.5f, 3.5f);
        Assert.False(root.GetComponentInChildren<SpriteRenderer>().enabled);
        Assert.Empty(root.GetComponentsInChildren<ParticleSystem>());
        // After 100 frames the spent bullet's copy is gone.
        Engine.Step(100);
        Assert.Null(GameObject.Find("BigBullet(Clone)"));

        // Shots from x 4 at 180 degrees start on the right player and fly to the left one. A
        // FatBullet takes the value from 5 to 4 and scales the left player to 1.05.
        Shoot(BulletType.FatBullet, 4, 180, Charactor.Right);
        Assert.Equal(4, GameData.player1FatValue);
        Assert.Equal(1.05f, left.transform.localScale.x, 5);
        Shoot(BulletType.HPBullet, 4, 180, Charactor.Right);
        // Two HPBullets bring the value back to 5 and the scale back to 1.
        Shoot(BulletType.HPBullet, 4, 180, Charactor.Right);
        Assert.Equal(5, GameData.player1FatValue);
        Assert.Equal(1f, left.transform.localScale.x);
        // A TraceBullet and a ThrowThing then take 1 each, from 5 to 3.
        Shoot(BulletType.TraceBullet, 4, 180, Charactor.Right);
        Shoot(BulletType.ThrowThing, 4, 180, Charactor.Right);
        Assert.Equal(3, GameData.player1FatValue);

        // From x 2 the shot starts 2 from each player, clear of both. Player two is already at 0
        // and must stay there.
        Shoot(BulletType.ThrowThing, 2, 0, Charactor.Left);
        Assert.Equal(0, GameData.player2FatValue);
    }

    [Fact]
    public void HomingBulletStopsItsArcAndMovesTowardTheOtherPlayer()
    {
        var (_, right) = Players();
        // The bullet is fired upward from x 2.2, which is 1.8 from the right player and so outside
        // its 1.5 reach.
        Throw_logic.Angle = 90;
        GameObject bullet = Object.Instantiate(Bullet(BulletType.TraceBullet), new Vector3(2.2f, 0, 0), Quaternion.identity);
        var logic = bullet.GetComponentInChildren<Throw_logic>();
        logic.host = Charactor.Left;
        Engine.Step(1);
        // On the first frame the homing bullet drops its arc (throw_flag 0) and switches on the
        // right player's Aimed marker.
        Assert.Equal(0, logic.throw_flag);
        Assert.True(right.aimed.activeSelf);
        // The target is half a unit above the player's centre, and each frame closes 0.2 of the
        // distance to it.
        Vector3 target = right.transform.position + new Vector3(0, 0.5f, 0);
        float before = Vector3.Distance(logic.transform.position, target);
        Engine.Step(1);
        Assert.Equal(before - 0.2f, Vector3.Distance(logic.transform.position, target), 4);
        Engine.Step(25);
        // 25 frames later the marker is off again.
        Assert.False(right.aimed.activeSelf);
    }

    [Fact]
    public void MatchEndShowsTheWinnerOnceAndAgainReloads()
    {
        // Game2 is loaded first so the test can check that again() reloads that same scene.
        SceneManager.LoadScene("Game2");
        var ui = Make<UIMannger>("UI");
        var text = Make<Text>("WinnerText");
        text.text = "Fight";
        ui.winnertext = text.gameObject;
        (ui.die_thing, ui.return_thing) = (Make("Die", null, false), Make("Return", null, false));
        (ui.player1win, ui.player2win) = (Make("Player1Win", null, false), Make("Player2Win", null, false));
        (GameData.player1FatValue, GameData.player2FatValue, Time.timeScale) = (0, 0, 0);
        // The first frame puts both fat values back to 3 and the time scale to 1, though the test
        // set all three to 0.
        Engine.Step(1);
        Assert.Equal((3, 3, 1f), (GameData.player1FatValue, GameData.player2FatValue, Time.timeScale));
        // With only player two at 0, player one's win shows together with the die and return
        // objects, and the text is cleared.
        GameData.player2FatValue = 0;
        Engine.Step(1);
        Assert.Equal((true, true, true, ""), (ui.player1win.activeSelf, ui.die_thing.activeSelf, ui.return_thing.activeSelf, text.text));
        // Player one reaching 0 afterwards does not show a second winner.
        GameData.player1FatValue = 0;
        Engine.Step(1);
        Assert.False(ui.player2win.activeSelf);
        text.text = "Player one wins";
        ui.again();
        Assert.Equal(("", false), (text.text, ui.die_thing.activeSelf));
        Assert.Equal("Game2", Scene);
        Assert.Null(GameObject.Find("UI"));
    }

    [Fact]
    public void ReplayKeysReloadOnlyAfterOneAndAHalfSeconds()
    {
        SceneManager.LoadScene("Game3");
        Make<loadscense>("Replay");
        // A Space tap 50 frames in does not reload; a Return tap 30 frames later does, clearing
        // the Replay object at once.
        Engine.Step(50);
        Tap(KeyCode.Space);
        Assert.NotNull(GameObject.Find("Replay"));
        Engine.Step(30);
        Tap(KeyCode.Return);
        Assert.Equal("Game3", Scene);
        Assert.Null(GameObject.Find("Replay"));
    }

    static Collider Platform(string name, Vector3 at, float turn)
    {
        var platform = Make<Collider>(name);
        platform.gameObject.layer = LayerMask.NameToLayer("Platform");
        platform.transform.position = at;
        platform.transform.eulerAngles = new Vector3(0, turn, 0);
        return platform;
    }

    [Fact]
    public void PlatformsLetThePlayerThroughBySide()
    {
        var player = Make<Collider>("Player");
        var cube = player.gameObject.AddComponent<CubeIsTrigger>();
        (cube.player, cube.OverlapSphereCube) = (player, player.transform);
        // Both platforms lie 1 to either side of the player and half a unit back along z; only the
        // one turned 180 about y ends up ignored.
        Collider facing = Platform("Facing", new Vector3(1, 0, -0.5f), 0), away = Platform("Away", new Vector3(-1, 0, -0.5f), 180);

        var feet = Make<CharacterController>("Feet");
        (feet.center, feet.transform.position) = (new Vector3(0, 1, 0), new Vector3(100, 1, 0));
        var judge = feet.gameObject.AddComponent<PlatformJudge>();
        (judge.player, judge.SearchRadius) = (feet.gameObject, 2);
        // Below sits 0.2 under the feet's transform height and Level 0.05 under it; only Level
        // ends up ignored.
        Collider below = Platform("Below", new Vector3(100.5f, 0.8f, 0), 0), level = Platform("Level", new Vector3(99.5f, 0.95f, 0), 0);
        Engine.Step(1);
        Assert.Equal((false, true), (Physics.GetIgnoreCollision(facing, player), Physics.GetIgnoreCollision(away, player)));
        Assert.Equal((false, true), (Physics.GetIgnoreCollision(below, feet), Physics.GetIgnoreCollision(level, feet)));
    }

    [Fact]
    public void HoverPlaysTheSoundOnInteractableButtonsWithoutRestartingIt()
    {
        var hover = Make<HoverUIButtonPlaySound>("Button");
        hover.gameObject.AddComponent<Button>();
        var sound = new AudioClip();
        hover.Sound = sound;
        // With a Button present, the hover adds an AudioSource, plays the clip and turns
        // playOnAwake off.
        hover.OnPointerEnter(new PointerEventData());
        var source = hover.GetComponent<AudioSource>();
        Assert.Equal((true, false), (source.isPlaying, source.playOnAwake));
        Assert.Same(sound, source.clip);
        // A hover while the first sound still plays keeps the first clip.
        hover.Sound = new AudioClip();
        hover.OnPointerEnter(new PointerEventData());
        Assert.Same(sound, source.clip);

        var spatial = Make<HoverUIButtonPlaySound>("Spatial");
        spatial.gameObject.AddComponent<Button>();
        // An AudioSource that is already there has its spatialBlend set to 0.
        spatial.gameObject.AddComponent<AudioSource>().spatialBlend = 1;
        spatial.OnPointerEnter(new PointerEventData());
        Assert.Equal(0f, spatial.GetComponent<AudioSource>().spatialBlend);

        var idle = Make<HoverUIButtonPlaySound>("Idle");
        idle.gameObject.AddComponent<Button>().interactable = false;
        idle.OnPointerEnter(new PointerEventData());
        var bare = Make<HoverUIButtonPlaySound>("Bare");
        bare.OnPointerEnter(new PointerEventData());
        // A button that is not interactable, or an object with no Button at all, gets no
        // AudioSource.
        Assert.Null(idle.GetComponent<AudioSource>());
        Assert.Null(bare.GetComponent<AudioSource>());
    }
}
