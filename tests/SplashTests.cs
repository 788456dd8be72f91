/*
 * Runs Program.Main on scripted input and checks the printed state: the splash still shows at time
 * 1.98 after 119 frames, and the 120th frame loads MainMenu.
 */
using System;
using System.IO;
using Xunit;

public class SplashTests : Play
{
    [Fact]
    public void SplashShowsCentredSquareForTwoSecondsThenMainMenu()
    {
        Console.SetIn(new StringReader("show\nframes 118\nshow\nframes 1\nshow\n"));

        Program.Main();

        string[] lines = output.ToString().Split(Environment.NewLine);
        Assert.Equal("scene Splash, time 0.02", lines[0]);
        Assert.Equal("Label (200, 40, 400, 400) \"\" splash", lines[1]);
        Assert.Equal("scene Splash, time 1.98", lines[2]);
        Assert.StartsWith("scene MainMenu", lines[4]);
    }
}
