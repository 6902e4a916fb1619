/*
 * Saves a string full of characters that need escaping, and a bool, through MPrefs, then resets
 * the engine and checks that both read back from the file and that a missing key gives its
 * default.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MPrefsTests
{
    [Fact]
    public void AValueNeedingEscapesSurvivesASaveAndReload()
    {
        EngineHost.Reset();
        // A fresh temporary directory for each run, so no file from an earlier run is read.
        Application.persistentDataPath = Directory.CreateTempSubdirectory("prefs").FullName;
        const string value = "a b+c&d=e%20 100%\nline 2 \u4e2d\u6587";
        MPrefs.SetString("UserName", value);
        MPrefs.SetBool("Music", false);
        MPrefs.Save();

        EngineHost.Reset(); // drops every cached value: what follows is read back from the file

        Assert.Equal(value, MPrefs.GetString("UserName", "none"));
        Assert.False(MPrefs.GetBool("Music", true));
        Assert.Equal("none", MPrefs.GetString("Missing", "none"));
    }
}
