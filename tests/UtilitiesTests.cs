/*
 * Checks the shared utilities: the CoroutineRunner dependency runs coroutines until
 * Dependencies.Dispose, reflection lists the IDependency types, the random and distance helpers,
 * the logged cycle of BackgroundAssetUnloader and the order SequentialRandom draws in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utils;
using Xunit;

public class UtilitiesTests : GameTest
{
    /// <summary>
    /// Counts once at start and then every second; the array lets the coroutine change the test's
    /// value.
    /// </summary>
    private static IEnumerator Count(int[] counter)
    {
        while (true)
        {
            counter[0]++;
            yield return new WaitForSeconds(1f);
        }
    }

    [Fact]
    public void UtilitiesDoWhatTheirSummariesSay()
    {
        var runner = Dependencies.Get<CoroutineRunner>();
        Assert.Same(runner, Dependencies.Get<CoroutineRunner>());

        var counter = new int[1];
        runner.StartCoroutine(Count(counter));
        Seconds(2.5f);
        // 2.5 s covers counts at 0, 1 and 2 s, giving 3.
        Assert.Equal(3, counter[0]);

        Dependencies.Dispose();
        Seconds(2f);
        Assert.Equal(3, counter[0]);

        Assert.Equal(new[] { "GameboardStatusManager", "Utils.AudioManager", "Utils.CoroutineRunner", "Utils.GoogleAnalytics" },
            Reflect.AllTypeStringsFrom<IDependency>().OrderBy(n => n));
        long n = RandomUtils.RandomLong(10, 15);
        Assert.InRange(n, 10, 14);
        // A second call with the same range is asserted to return the same value.
        Assert.Equal(n, RandomUtils.RandomLong(10, 15));
        // Squared distance: 3² + 4² + 0² = 25.
        Assert.Equal(25, DistanceUtils.GetDistance2(Vector3.one, new Vector3(4, 5, 1)));

        var logs = new List<string>();
        // Substring(26) drops a fixed-length prefix from each message before comparing.
        Application.logMessageReceived += (text, trace, type) => logs.Add(text.Substring(26));
        var unloader = Inactive("Unloader");
        Add<BackgroundAssetUnloader>(unloader, "interval", 1);
        unloader.SetActive(true);
        Seconds(2.5f);
        unloader.SetActive(false);
        Seconds(2);
        // Interval 1 over 2.5 s gives two unload cycles between Started and Stopped; none after
        // disabling.
        Assert.Equal(new[] { "Started", "Unloading unused assets...", "Done", "Unloading unused assets...", "Done", "Stopped" }, logs);
    }

    [Fact]
    public void SequentialRandomNeverRepeatsWithinARoundNorAcrossItsEnd()
    {
        var random = new SequentialRandom<string>(new[] { "a", "b", "c", "d" });
        var drawn = Enumerable.Range(0, 40).Select(i => random.GetNext()).ToList();
        // Forty draws in rounds of four, each round a permutation; the next loop also covers the
        // joins between rounds.
        for (int i = 0; i < 40; i += 4)
        {
            Assert.Equal(4, drawn.Skip(i).Take(4).Distinct().Count());
        }
        for (int i = 1; i < 40; i++)
        {
            Assert.NotEqual(drawn[i - 1], drawn[i]);
        }
    }
}
