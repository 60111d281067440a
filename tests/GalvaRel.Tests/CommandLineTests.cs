/*
 * Checks two parts of startup handling: the static ParameterParser reading a command line of flags
 * and flag-value pairs, and the developer and maintenance toggles of DeveloperMode with their
 * change event.
 */
using CSBaseInterface;
using JalsaLia;
using Xunit;

namespace GalvaRel.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void FlagsAndValuesAreReadAsProgramAndProjectFormAskForThem()
        {
            // AliasDic is static state of the parser, so it is emptied first; entries left by
            // another test cannot then change how these names are read.
            ParameterParser.AliasDic.Clear();
            ParameterParser.Parse(new[] { "-NO_SPLASH", "-USER", "Service", "-PASS", "secret1", "-MAIN" });
            Assert.True(ParameterParser.FlagEnabled("-NO_SPLASH"));
            Assert.True(ParameterParser.FlagEnabled("-MAIN"));
            Assert.False(ParameterParser.FlagEnabled("-Remote"));
            Assert.Equal("Service", ParameterParser.GetParam<string>("-USER"));
            Assert.Equal("secret1", ParameterParser.GetParam<string>("-PASS"));
            // -MAIN is the last argument and has no value after it, so it counts only as a flag
            // and its value reads as null.
            Assert.Null(ParameterParser.GetParam<string>("-MAIN"));
        }

        [Fact]
        public void DeveloperModeTogglesOnlyOnceUnlockedWhileMaintenanceModeAlwaysToggles()
        {
            var mode = new DeveloperMode();
            int changes = 0;
            mode.MaintenanceModeActiveChanged += (s, e) => changes++;
            mode.ToggleDeveloperModeActive();
            Assert.False(mode.IsDeveloperModeActive);
            mode.IsDeveloperModeUnlocked = true;
            mode.ToggleDeveloperModeActive();
            Assert.True(mode.IsDeveloperModeActive);
            mode.ToggleMaintenanceModeActive();
            Assert.True(mode.IsMaintenanceModeActive);
            // The handler sees only the maintenance toggle: neither developer-mode toggle raises
            // MaintenanceModeActiveChanged, so the count is 1.
            Assert.Equal(1, changes);
        }
    }
}
