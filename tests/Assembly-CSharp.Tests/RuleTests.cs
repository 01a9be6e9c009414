// The rules that the scenes rest on (the ball cascade and drop, the score, the win bonus, the health
// bar), each on a small object graph that the test makes.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Count the messages that the scripts under test send.</summary>
public class WinCounter : MonoBehaviour { public int n; void winFF() { n++; } }
/// <summary>
/// These counters count the winFF, loseF and blastMe messages that reach their object by
/// SendMessage.
/// </summary>
public class LoseCounter : MonoBehaviour { public int n; void loseF() { n++; } }
public class BlastCounter : MonoBehaviour { public int n; void blastMe() { n++; } }

public class RuleTests : World
{
    static GameObject Ball(string tag, float x, float z, GameObject parent)
    {
        // Each ball is named after its tag letter and starts at height -6, and its kinematic body
        // keeps it still until a script under test moves it.
        GameObject b = Make.Obj(tag + "ball", parent, new Vector3(x, -6, z), tag, 8);
        b.Add<Rigidbody>(r => r.isKinematic = true);
        b.Add<SphereCollider>();
        return b;
    }

    static GameObject Grid()
    {
        // Besides the ballsP parent the ball scripts need these objects: gridDef and the two fall
        // sounds.
        Make.Obj("gridDef");
        Make.Sound("hitSameFall");
        Make.Sound("hitOtherFall");
        return Make.Obj("ballsP");
    }

    [Fact]
    public void FirstHitCascadeSpreadsThroughItsOwnColourOnly()
    {
        GameObject ballsP = Grid();
        GameObject blue = Ball("b", -1, 5, ballsP), red = Ball("r", 0, 5, ballsP), red2 = Ball("r", 1, 5, ballsP);
        red.AddComponent<firstHitB>();
        // After 3 frames red and the red ball touching it rise to -3, while the blue ball stays at
        // -6 and gets no firstHitB, so the spread keeps to one tag.
        Step(3);
        Assert.Equal(-3, red.transform.position.y);
        Assert.Equal(-3, red2.transform.position.y);
        Assert.Equal(-6, blue.transform.position.y);
        Assert.Null(blue.GetComponent<firstHitB>());
    }

    [Fact]
    public void UnsupportedBallDropsAndSupportedOneStays()
    {
        GameObject ballsP = Grid();
        // This green ball next to held supports it; hanging at x 5 has no neighbour.
        Ball("g", -0.5f, 6, ballsP);
        GameObject held = Ball("r", 0, 5, ballsP), hanging = Ball("y", 5, 5, ballsP);
        held.AddComponent<check2removeExtraB>();
        hanging.AddComponent<check2removeExtraB>();
        Step(20);
        Assert.Equal(-6, held.transform.position.y);
        Assert.True(held.GetComponent<Rigidbody>().isKinematic);
        // The unsupported ball goes to -3, leaves its parent and falls with z velocity -12, while
        // held stays kinematic at -6.
        Assert.Equal(-3, hanging.transform.position.y);
        Assert.Equal(-12, hanging.GetComponent<Rigidbody>().velocity.z);
        Assert.Null(hanging.transform.parent);
    }

    [Fact]
    public void PointsStartFromTheCarriedScoreAndShowEachBonus()
    {
        // The display starts from the 50 carried in interSceneB, and each bonus adds 10, 20, 100
        // and 1000: 50, 60, 80, 180, 1180.
        Make.Obj("interScene").Add<interSceneB>(i => i.points = 50);
        GameObject pointsNo = Make.Text("pointsNo");
        var p = pointsNo.Add<points>();
        Step();
        Assert.Equal("50", pointsNo.GetComponent<Text>().text);
        foreach (var (bonus, shown) in new[] { ("plus10", "60"), ("plus20", "80"), ("plus100", "180"), ("plus1000", "1180") })
        {
            pointsNo.SendMessage(bonus);
            Assert.Equal(shown, pointsNo.GetComponent<Text>().text);
        }
        Assert.Equal(1180, p.gz);
    }

    [Fact]
    public void Win100SendsWinFFOnce()
    {
        var counter = Make.Obj("controller").Add<WinCounter>();
        GameObject w = Make.Obj("win100");
        w.Add<GUITexture>(g => g.enabled = false);
        var bonus = w.Add<win100>(b => b.enabled = false);
        // Disabled, win100 sends nothing; enabled, its texture shows within 10 frames and winFF
        // goes out once within 60 more frames.
        Step(60);
        Assert.Equal(0, counter.n);
        bonus.enabled = true;
        Step(10);
        Assert.True(w.GetComponent<GUITexture>().enabled);
        Step(50);
        Assert.Equal(1, counter.n);
        // The script then disables itself, and enabling it again sends no second winFF.
        Assert.False(bonus.enabled);
        bonus.enabled = true;
        Step(60);
        Assert.Equal(1, counter.n);
    }

    [Fact]
    public void HealthBarLosesOnceAtZero()
    {
        var lose = Make.Obj("controller").Add<LoseCounter>();
        var blast = Make.Obj("hero").Add<BlastCounter>();
        GameObject gui = Make.Obj("gui");
        var bar = gui.Add<guiT>(g => { g.healthIn = Make.Picture("in", gui, new Rect()).GetComponent<GUITexture>(); g.healthOut = Make.Picture("out", gui, new Rect()).GetComponent<GUITexture>(); });
        Step();
        // Thirty-seven hits still leave health above 0; the five more take it to 0 and beyond, yet
        // loseF and blastMe each arrive only once.
        for (int i = 0; i < 37; i++) gui.SendMessage("minus20");
        Assert.True(bar.health > 0);
        Assert.Equal(0, lose.n + blast.n);
        for (int i = 0; i < 5; i++) gui.SendMessage("minus20");
        Assert.Equal(1, lose.n);
        Assert.Equal(1, blast.n);
    }
}
