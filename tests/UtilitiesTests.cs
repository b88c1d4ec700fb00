using System.Collections;
using UnityEngine;
using Utils;
using Xunit;

public class UtilitiesTests : GameTest
{
    private static IEnumerator Count(int[] counter)
    {
        while (true)
        {
            counter[0]++;
            yield return new WaitForSeconds(1f);
        }
    }

    [Fact]
    public void DependenciesShareOneCoroutineRunnerUntilDisposed()
    {
        var runner = Dependencies.Get<CoroutineRunner>();
        Assert.Same(runner, Dependencies.Get<CoroutineRunner>());

        var counter = new int[1];
        runner.StartCoroutine(Count(counter));
        Seconds(2.5f);
        Assert.Equal(3, counter[0]);

        Dependencies.Dispose();
        Seconds(2f);
        Assert.Equal(3, counter[0]);
    }
}
