/*
 * Checks the weighted random choices of the spawner and of each enemy. Tests change the
 * probabilities on the spawner or the enemy prefab before any frames run, then read the resulting
 * names, log messages, scales or fall speed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : Play
{
    [Fact]
    public void TheSpawnerDropsByTheWeightsOfEachKind()
    {
        var spawner = Spawner();
        spawner.enemyObjectProbability = 0;
        spawner.bonusObjectProbability = 100;
        // Only index 3 has weight and all drops are bonuses, so every drop must be obj_bonus4.
        spawner.bonusIndividualProbability = new[] { 0, 0, 0, 5, 0, 0, 0, 0, 0 };
        Tap();
        Do("frames 100");
        var dropped = Engine.Live().Where(o => o.tag != "Untagged" && o.tag != "Ball").Select(o => o.name).ToArray();
        Assert.True(dropped.Length >= 2);
        Assert.All(dropped, name => Assert.Equal("obj_bonus4(Clone)", name));
    }

    [Fact]
    public void ProbabilitiesThatDoNotAddUpTo100LogTheErrorAndSpawnNothing()
    {
        // With 30 for bonuses, the object probabilities no longer add to 100, so the spawner logs
        // an error and nothing falls.
        Spawner().bonusObjectProbability = 30;
        Tap();
        Do("frames 100");
        Assert.Contains("ERROR PROBABILITY SPAWNS", log);
        Assert.DoesNotContain(Engine.Live(), o => o.tag == "Enemy" || o.tag == "Bonus");
    }

    [Theory]
    [InlineData(0, 100, 100, 0, false)]
    [InlineData(100, 0, 0, 100, false)]
    [InlineData(60, 60, 100, 0, true)]
    public void AnEnemysSizeAndSpeedFollowItsProbabilities(float smaller, float bigger, float slower, float faster, bool error)
    {
        var enemy = Spawner().enemyObjectsToSpawn[0].GetComponent<scr_enemy>();
        enemy.porbToBeSmaller = smaller;
        enemy.probToBeBigger = bigger;
        enemy.probToBeSlower = slower;
        enemy.probToBeFaster = faster;
        var fallen = Object.Instantiate(enemy.gameObject, new Vector3(0, 8, 0), Quaternion.identity);
        Do("frames 1");
        var y = fallen.transform.position.y;
        Do("frames 1");
        var size = fallen.transform.localScale.x;
        // The fall per frame divided by deltaTime and by 3 gives speed as a multiple of 3 units
        // per second, so 1 means unchanged.
        var speed = (y - fallen.transform.position.y) / Time.deltaTime / 3;
        Assert.Equal(error, log.Contains("PROBABILITY ERROR"));
        // When smaller is 0 the scale stays at 0.5; otherwise it may shrink as low as 0.3.
        Assert.InRange(size, smaller == 0 ? 0.5f : 0.3f, 0.5f);
        Assert.InRange(speed, slower == 100 ? 0.6f : 0.999f, 1.001f);
    }
}
