/*
 * Two tests each build a one-object scene inside the callback given to Engine.Start, advance it
 * with Engine.Frame or Engine.Run, and then check what the component did.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// CameraFitScreen and Spawner have no place in the game's scene: each goes in a scene of its own.
public class SceneTests
{
    [Fact]
    public void CameraFitScreenMakesTheViewOneUnitWide()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Engine.Start(index =>
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraFitScreen>();
        });
        Engine.Frame();
        // With a 1080 by 1920 screen the aspect is 0.5625, so a half-height of 1920 / 1080 / 2 =
        // 0.8889 gives a view width of 2 × 0.8889 × 0.5625 = 1 unit.
        Assert.Equal(0.8889f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void SpawnerDropsObstaclesAtItsPlace()
    {
        Engine.Start(index =>
        {
            var spawner = new GameObject("spawner").AddComponent<Spawner>();
            spawner.transform.position = new Vector3(5, 7, 0);
            spawner.obsatcle1 = new GameObject("rock", true);
            spawner.obsatcle2 = new GameObject("cone", true);
        });
        Engine.Run(10);
        // Spawned copies are found by the "(Clone)" suffix their names end with.
        var spawned = Engine.Objects().Where(g => g.name.EndsWith("(Clone)")).ToArray();
        Assert.True(spawned.Length >= 3);
        Assert.All(spawned, g => Assert.Equal((5f, 7f), (g.transform.position.x, g.transform.position.y)));
    }
}
