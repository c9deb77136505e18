/*
 * Runs OpenHelpCommand, reads the static processID to find the started ECSOsupport process, and
 * checks that it is still alive until Terminate or AcadQuiting, then gone within five seconds.
 */
using System.Diagnostics;
using Xunit;

public class OpenHelpTests
{
    [Fact]
    public void OpenHelpStartsECSOsupportAndTerminateEndsIt()
    {
        var app = new OpenHelp.OpenHelp();
        app.OpenHelpCommand();
        var ecso = Process.GetProcessById(OpenHelp.OpenHelp.processID);
        Assert.False(ecso.HasExited);
        app.Terminate();
        Assert.True(ecso.WaitForExit(5000));
    }

    [Fact]
    public void AcadQuitingKillsECSOsupportAndTerminateThenReturns()
    {
        var app = new OpenHelp.OpenHelp();
        app.OpenHelpCommand();
        var ecso = Process.GetProcessById(OpenHelp.OpenHelp.processID);
        // By this point the process has already been killed, so the Terminate call after it must
        // still return.
        OpenHelp.OpenHelp.AcadQuiting();
        Assert.True(ecso.WaitForExit(5000));
        app.Terminate();
    }
}
