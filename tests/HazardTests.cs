/*
 * Tests place hazard and enemy components on bare objects, run frames and assert on angles,
 * positions, facing flags and spawned shot counts. Snail pairs a snail with a wall on the ground
 * layer, and the turning tests change where the walls stand.
 */
using UnityEngine;
using Xunit;

public class HazardTests : Play
{
    /// <summary>
    /// Add creates an object at (x, y) and returns the new component of type T.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        return Level.Make(name, x, y).AddComponent<T>();
    }

    static GameObject Wall(float x, float y) { return Level.Solid("wall", x, y, 1, 1); }

    static ulitka Snail(float wall)
    {
        ulitka snail = Add<ulitka>("ulitka", 0, 2);
        Level.Body(snail.gameObject, true);
        // 1 << Level.Ground is a one-bit mask that selects only the ground layer, which is also
        // the layer the walls are built on.
        snail.maskaa = 1 << Level.Ground;
        Wall(wall, 2);
        return snail;
    }

    [Fact]
    public void Hazards_SpinSwingSlideAndShoot()
    {
        Transform saw = Add<circularka1>("saw").transform;
        Transform axe = Add<topor_krugom>("axe").transform;
        mayatnik1 pendulum = Add<mayatnik1>("pendulum");
        Transform bob = Level.Make("bob", 0, 0, pendulum.transform).transform;
        bob.localEulerAngles = new Vector3(0, 0, 90);
        circularka2 slide = Add<circularka2>("slide");
        Transform plate = Level.Make("plate", 0, 0, slide.transform).transform;
        kraterok crater = Add<kraterok>("crater");
        crater.beforeStart = 0.5f;
        crater.chastota = 1;
        GameObject shot = Level.Make("pula", 0, 0, Level.Prefabs());
        Level.Body(shot, false);
        shot.AddComponent<Counter>();
        crater.pula = shot.transform;

        // After 10 frames the saw is at x 44 and the axe at z 18.
        Engine.Frames(10);
        Assert.Equal(44, saw.eulerAngles.x, 1);
        Assert.Equal(18, axe.eulerAngles.z, 1);
        // With beforeStart 0.5 and chastota 1, no shot exists through frame 170. One shot exists
        // by frame 180, moving up faster than 15, and a second exists by frame 230.
        Engine.Frames(160);
        Assert.Equal(0, Counter.made);
        Engine.Frames(10);
        Assert.Equal(1, Counter.made);
        Assert.True(Find("pula(Clone)").GetComponent<Rigidbody>().velocity.y > 15);
        // The slide's plate goes from z 0.46 to -0.54, one unit, over those 50 frames.
        Assert.Equal(0.46f, plate.localPosition.z, 2);
        Engine.Frames(50);
        Assert.Equal(2, Counter.made);
        Assert.Equal(-0.54f, plate.localPosition.z, 2);
        // The pendulum bob starts at z 90, is near 135 to 140 by frame 230 and is back between 30
        // and 89 after 250 more.
        Assert.InRange(bob.localEulerAngles.z, 135, 140);
        Engine.Frames(250);
        Assert.InRange(bob.localEulerAngles.z, 30, 89);
    }

    [Fact]
    public void CircularSaw_StartsFromTheNamedSpawnWhenThePlayerEntersItsTrigger()
    {
        Platform();
        circularka3 run = Add<circularka3>("cirkularkaFull");
        // The saw run starts disabled, and the player's entry into the trigger switches it on.
        run.enabled = false;
        Transform saw = Level.Make("pila", 0, 5, run.transform).transform;
        Level.Make("spawn1", 10, 5, run.transform);
        Level.Make("spawn2", 20, 5, run.transform);
        // The trigger is named "spawn2", the same name as the second spawn point, and the saw
        // starts from x 20..21 at that spawn. The trigger's name therefore picks the spawn point.
        Level.Box(Level.Make("spawn2", 1, 0.5f, null, "start_pili"), 0.4f, 1, true);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(12);
        Assert.True(run.enabled);
        Assert.InRange(saw.position.x, 20, 21);
        Assert.Equal(5, saw.position.y);
        Assert.NotEqual(0, saw.localEulerAngles.z);
    }

    [Fact]
    public void Enemies_WalkAndTurnBackAtAWall()
    {
        ulitka snail = Snail(4);
        cherepaha turtle = Add<cherepaha>("cherepaha", 0, 4);
        Level.Body(turtle.gameObject, true);
        turtle.maskaa = 1 << Level.Ground;
        Wall(4, 4);
        medusa jelly = Add<medusa>("medusa", 0, 6);
        jelly.maskaa = 1 << Level.Ground;
        jelly.napravl = new Vector3(1, 0, 0);
        Wall(4, 6);
        // Each walker meets a wall at x 4 on its own height. After 300 frames all three face left
        // and are left of their start at x 0.
        Engine.Frames(300);
        Assert.False(snail.right);
        Assert.False(turtle.right);
        Assert.False(jelly.right);
        Assert.True(snail.transform.position.x < 0);
        Assert.True(turtle.transform.position.x < 0);
        Assert.True(jelly.transform.position.x < 0);
    }

    [Fact]
    public void Enemies_WaitBeforeTurning()
    {
        ulitka snail = Snail(2);
        // With the wall at x 2, the snail still faces right at frame 66 and has turned by frame
        // 68.
        Engine.Frames(66);
        Assert.True(snail.right);
        Engine.Frames(2);
        Assert.False(snail.right);
        // A wall at x -1.5 makes the snail turn right again between 49 and 51 frames later.
        Wall(-1.5f, 2);
        Engine.Frames(49);
        Assert.False(snail.right);
        Engine.Frames(2);
        Assert.True(snail.right);
    }

    [Fact]
    public void Enemies_JellyfishFollowsItsAnimatorCaterpillarCrawlsAndStarSways()
    {
        medusa1 jelly = Add<medusa1>("medusa1");
        Animator anim = Level.Make("model", 0, 0, jelly.transform).AddComponent<Animator>();
        // The jellyfish's movement follows this animator float. After 100 frames its z is 4 below
        // the 1.2 it starts from.
        anim.SetFloat("speed", 1);
        gusenica_scr caterpillar = Add<gusenica_scr>("gusenica");
        zvezda_podobr star = Add<zvezda_podobr>("zvezda");
        float low = 0, high = 0;
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame();
            float yaw = star.transform.eulerAngles.y;
            // The yaw is folded into -180..180, so 348 becomes -12 and both ends of the sway can
            // be compared.
            if (yaw > 180) yaw -= 360;
            low = System.Math.Min(low, yaw);
            high = System.Math.Max(high, yaw);
        }
        Assert.Equal(-4, jelly.transform.position.z - 1.2f, 2);
        Assert.Equal(2, caterpillar.transform.position.x, 2);
        Assert.InRange(high, 11, 13);
        Assert.InRange(low, -13, -11);
        // Disabling the caterpillar stops it at x 2.
        caterpillar.enabled = false;
        Engine.Frames(10);
        Assert.Equal(2, caterpillar.transform.position.x, 2);
    }
}
