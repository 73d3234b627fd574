using UnityEngine;
using Xunit;

public class StartupTests : Play
{
    [Fact]
    public void Splash_loads_the_cut_scene_on_first_launch_then_the_main_menu()
    {
        Load("Splash");
        Assert.Contains("scene cutScene", Do("run 2.9") + Do("run 0.2"));
        Do("run 3.1");
        Assert.NotEqual("", Text("typeWriter"));
        Assert.Equal(0, PlayerPrefs.GetInt("CutScene"));
        Assert.Contains("scene MainMenu", Do("run 10"));
        Assert.Equal(1, PlayerPrefs.GetInt("CutScene"));
        Load("Splash");
        Assert.Contains("scene MainMenu", Do("run 3.1"));
    }
}
