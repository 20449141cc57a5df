/*
 * Exercises the road side of a race on the shared RaceScene: Catmull-Rom splines through waypoint
 * transforms, the random sequence of road pieces, a viaduct that adds pieces ahead of the player's
 * car and removes them behind it, the chase camera's placement, and picking up a coin into the
 * level's gold. Each test builds its own game objects and moves time forward with FrameLoop.
 * Component updates therefore run only at the steps a test asks for. Except for the spline test,
 * each test first creates a player car through Car, which the Brain holds as brain.carContorl.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceRoadTests : RaceScene
{
    [Fact]
    public void SplinesPassThroughTheirNodes()
    {
        GameObject path = new GameObject("Path");
        var nodes = new List<Transform>();
        // Four waypoints zig-zag in x along z, so the curve has three segments. They are children
        // of Path, so a later move of Path carries the whole spline with it.
        foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(2, 0, 10), new Vector3(0, 0, 20), new Vector3(-2, 0, 30) })
        {
            GameObject node = new GameObject("W" + nodes.Count);
            node.transform.parent = path.transform;
            node.transform.position = p;
            nodes.Add(node.transform);
        }

        // With 2, the open spline gives 3 points per segment plus the final end: 3 × 3 + 1 = 10.
        // Waypoint i lands at index i × 3, and the curve must pass exactly through each one.
        List<Vector3> open = SplineCalculation.NewCatmullRom(nodes, 2);
        Assert.Equal(10, open.Count);
        for (int i = 0; i < 4; i++)
            Assert.Equal(0f, Vector3.Distance(nodes[i].position, open[i * 3]), 3);
        // Closing the loop adds a fourth segment back to the start: 4 × 3 + 1 = 13. A single
        // waypoint has no segment and yields an empty list.
        Assert.Equal(13, SplineCalculation.NewCatmullRom(nodes, 2, true).Count);
        Assert.Empty(SplineCalculation.NewCatmullRom(nodes.GetRange(0, 1)));

        SplinePath spline = path.AddComponent<SplinePath>();
        // Here steps counts points per segment: 3 × 5 + 1 = 16, with waypoint 1 at index 5.
        spline.steps = 5;
        List<Vector3> points = spline.sequence;
        Assert.Equal(16, points.Count);
        Assert.Equal(0f, Vector3.Distance(nodes[1].position, points[5]), 3);
        path.transform.position = new Vector3(100, 0, 0);        // the path moves with its parent
        // The last point is waypoint 3, at local x −2. After the parent moves 100 in x, sequence
        // reports that point at x 98, so the points read after the move are world positions.
        Assert.Equal(100f, spline.sequence[15].x - nodes[3].localPosition.x, 3);
    }

    [Fact]
    public void RoadRunsCommonPiecesThenATunnelAndBack()
    {
        CarControl player = Car(CarControl.CarType.Player);
        brain.endPointPos = 5000f;
        brain.createRoad = new GameObject("CreateRoad").AddComponent<CreateRoad>();
        StaticInfo.SetGameModel(StaticInfo.ModelType.Arena);     // a random map set
        GamePrefabsLoad.Clear();
        // The Map prefabs are loaded before the pattern is built; the completion callback does
        // nothing here.
        GamePrefabsLoad.LoadAllPrefabs(brain.createRoad, GamePrefabsLoad.LoadPrefabsType.Map, () => { });
        var pattern = new PatternRandCreateRoad(brain);

        var roads = new List<string>();
        for (int i = 0; i < 20; i++)
            roads.Add(pattern.RoadRand());

        // Expected order: a run of 7 to 9 identical common pieces, then M_S_SD, three M_S_05 and
        // M_S_SD again. After that comes a piece that is neither of those nor RoadWheelL or
        // RoadWheelR.
        string common = roads[0];
        int run = roads.IndexOf("M_S_SD");
        Assert.InRange(run, 7, 9);
        Assert.All(roads.GetRange(0, run), r => Assert.Equal(common, r));
        Assert.Equal(new[] { "M_S_SD", "M_S_05", "M_S_05", "M_S_05", "M_S_SD" }, roads.GetRange(run, 5));
        Assert.DoesNotContain(roads[run + 5], new[] { "M_S_SD", "M_S_05", "RoadWheelL", "RoadWheelR" });
    }

    [Fact]
    public void ViaductGrowsAheadOfTheCarAndIsClearedBehindIt()
    {
        CarControl player = Car(CarControl.CarType.Player);
        GameObject parent = new GameObject("Viaduct");
        GameObject piece = new GameObject("Step");
        piece.transform.parent = parent.transform;
        CreateStep step = parent.AddComponent<CreateStep>();
        step.stepParent = parent;
        step.stepObj = piece;
        step.stepModel = new GameObject("StepModel");
        step.sureDownCollider = new GameObject("SureDown");
        step.stepShowCount = 3;
        step.stepJumpDis = 50f;
        step.posX = 3.7f;
        step.brain = brain;

        FrameLoop.Run(3);
        // After three frames the existing piece sits at local (0, 15, 50). A second piece is added
        // at world x 3.7, which is posX, and z 250, and the sure-down collider moves to z 450, the
        // new end.
        Assert.Equal(new Vector3(0, 15, 50), piece.transform.localPosition);
        Assert.Equal(2, parent.transform.childCount);            // car within 150 of the end: one more
        Assert.Equal(new Vector3(3.7f, 15, 250), parent.transform.GetChild(1).position);
        Assert.Equal(450f, step.sureDownCollider.transform.position.z);   // at the new end

        // Moving the car to 150 and then to 200 adds a third piece but never a fourth, matching
        // stepShowCount 3.
        player.transform.position = new Vector3(0, 0, 150);
        FrameLoop.Run(3);
        Assert.Equal(3, parent.transform.childCount);            // three pieces in all
        player.transform.position = new Vector3(0, 0, 200);
        FrameLoop.Run(3);
        Assert.Equal(3, parent.transform.childCount);

        player.transform.position = new Vector3(0, 0, 1000);     // all far behind
        FrameLoop.Run(12);
        // Twelve frames with every piece behind the car remove the pieces and then the CreateStep
        // itself; Unity's == null reports the destroyed component.
        Assert.True(step == null, "the viaduct is removed with its last piece");
    }

    [Fact]
    public void CameraFollowsThePlayersCarFromBehind()
    {
        CarControl player = Car(CarControl.CarType.Player);
        StaticInfo.CameraType = 0;
        CameraFollow follow = new GameObject("Main Camera").AddComponent<CameraFollow>();
        follow.brain = brain;
        follow.carControl = player;
        follow.playerContorl = player.gameObject;
        // With StaticInfo.CameraType 0 the test expects this single slot to be used: 3 up, 8
        // behind, pitched 12 degrees.
        follow.cameraPos = new[] { new Vector3(0, 3, -8) };
        follow.cameraRot = new[] { new Vector3(12, 0, 0) };
        player.cFollow = follow;
        player.curBranchType = CarControl.BranchType.Noting;

        player.transform.position = new Vector3(2, 0, 100);
        FrameLoop.Step();
        follow.AdjustCamera();                                   // as the car's FixedUpdate does
        // The camera follows x only in part: a car x of 2 gives 1.4, which is 0.7 of the car's x,
        // while z is the car's 100 minus 8.
        Assert.Equal(new Vector3(1.4f, 3, 92), follow.transform.position);
        Assert.Equal(12f, follow.transform.localEulerAngles.x, 3);

        player.transform.position = new Vector3(-4, 0, 160);
        FrameLoop.Step();
        follow.AdjustCamera();
        // The same rule on the other side: 0.7 × −4 = −2.8 and 160 − 8 = 152.
        Assert.Equal(new Vector3(-2.8f, 3, 152), follow.transform.position);

        player.curBranchType = CarControl.BranchType.Left;       // a fork: eases to its lane
        FrameLoop.Run(60);
        follow.AdjustCamera();
        // After 60 frames on the left branch the camera sits at x −5 while the car stays at −4, so
        // on a fork x no longer follows the 0.7 rule.
        Assert.Equal(-5f, follow.transform.position.x, 3);
    }

    [Fact]
    public void GoldOnTheRoadGoesToTheRacesGold()
    {
        // isOpenEffect is static, so the finally block restores it even when an assertion fails,
        // and later tests see the usual value.
        StaticInfo.Setting = new GameSetting { isInsGold = true };
        StaticInfo.modelSound = new ModelSound[0];
        StaticInfo.GamingMusicSource = new GameObject("Music").AddComponent<GameMusicSource>();
        StaticInfo.GamingMusicSource.isFirstOver = false;
        CarEffect.isOpenEffect = false;
        try
        {
            CarControl player = Car(CarControl.CarType.Player);
            GameObject checkObj = new GameObject("CarCheckObj");
            checkObj.transform.parent = player.transform;
            checkObj.AddComponent<CarCheckJump>().carContorl = player;
            GameObject gold = new GameObject("MoneyProp");
            gold.AddComponent<PropControl>().addValue = 2.9f;
            brain.propLists.Add(gold);
            brain.curLevelGold = 10;

            // The trigger goes to the car's CarCheckJump child, as a physics contact would. One
            // step lets the coin's deferred Destroy take effect before the checks.
            checkObj.SendMessage("OnTriggerEnter", gold.AddComponent<BoxCollider>());
            FrameLoop.Step();

            // An addValue of 2.9 adds only its whole part: 10 + 2 = 12. The coin also leaves
            // brain.propLists.
            Assert.Equal(12, brain.curLevelGold);
            Assert.Empty(brain.propLists);
            Assert.True(gold == null, "a picked-up coin is gone");
        }
        finally
        {
            CarEffect.isOpenEffect = true;
        }
    }
}
