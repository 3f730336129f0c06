using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTests
{
    [Fact]
    public void FirstStartWritesDefaultsOnceAndResetsReloadLevelOnEveryLaunch()
    {
        EngineHost.Reset();
        PlayerPrefs.FilePath = null;
        EngineHost.RegisterScene("Start", 0, () => new GameObject("FirstStart").AddComponent<FirstStart>());
        EngineHost.Start("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(-1, PlayerPrefs.GetInt("ReloadLevel"));

        PlayerPrefs.SetFloat("VolumeMusic", 0.3f);
        PlayerPrefs.SetInt("ReloadLevel", 5);
        EngineHost.Start("Start");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(-1, PlayerPrefs.GetInt("ReloadLevel"));
    }
}
