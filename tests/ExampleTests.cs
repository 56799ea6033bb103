/*
 * Starts the host on a fresh world and checks three things: the menu text is printed, a click
 * reaches the Info button's dialog, and an unknown command or object name is reported.
 */
using UnityEngine;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void TheMenuShowsItsTextsAndAClickReachesItsHandler()
    {
        World.Fresh();
        GameHost.Start();
        Assert.Contains("Text MainMenu/ButtonNewGame/Text: \"New game\"", World.Lines);
        World.Lines.Clear();
        GameHost.Execute("click ButtonInfo");
        Assert.True(World.Printed("Dialog Info: Font: Carter One"));
        GameHost.Execute("clack ButtonInfo");
        GameHost.Execute("click NoSuchButton");
        Assert.True(World.Printed("? unknown command 'clack'"));
        Assert.True(World.Printed("? no object named 'NoSuchButton'"));
    }
}
