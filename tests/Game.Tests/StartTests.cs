using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The start's jobs, through the host's scenes and typed commands.
public class StartTests
{
    [Fact]
    public void LogoPlaysItsSoundsAndLoadsTheTitle()
    {
        Host.Start("Logo");
        Host.Run("wait 4.5");
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(new[] { "appear", "2Jump", "DropDown", "DropDown", "DropDown", "DropDown", "YinZhang", "2baby" },
            Engine.log.Where(l => l.StartsWith("sound Sound/Logo/")).Select(l => l.Substring(17)).ToArray());
    }
}
