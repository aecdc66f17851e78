/*
 * The scenes that the scripts load, built as the editor would have saved them: named objects in
 * order, their components and the fields wired in the inspector. Art and sounds are named
 * placeholders with no files behind them.
 */
using UnityEngine;

public static class Scenes
{
    static readonly Sprite white = new Sprite { name = "layer_white" }, orange = new Sprite { name = "layer_orange" };

    public static void Register()
    {
        Engine.Scenes["Main menu"] = MainMenu;
        Engine.Scenes["Settings"] = Settings;
        Engine.Scenes["Rules"] = () => Buttons("Rules Link", "Back Button");
        Engine.Scenes["Statistics"] = () => Buttons("Instagram Logo R", "Instagram Logo A", "Back Button");
        Engine.Scenes["Exit"] = () => Buttons("Button YES", "Button NO");
        Engine.Scenes["Ball"] = () => { };
    }

    static void MainMenu()
    {
        GameObject music = new GameObject("BackgroundMusic") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<ScenesMusic>();
        GameObject click = new GameObject("Click Audio") { tag = "Audio" };
        click.AddComponent<AudioSource>();
        click.AddComponent<DontDestroyAudio>();
        new GameObject("Start Menu").AddComponent<StartMenu>();
        Buttons("Play Button", "Statistics Button", "Settings Button", "Rules Button", "Exit Button");
    }

    static void Settings()
    {
        ButtonsPress effects = Button("Music");
        effects.sound_on = Icon("sound on");
        effects.sound_off = Icon("sound off");
        ButtonsPress music = Button("MusicBackground");
        music.music_on = Icon("music on");
        music.music_off = Icon("music off");
        Button("Back Button");
    }

    static void Buttons(params string[] names)
    {
        foreach (string name in names)
        {
            Button(name);
        }
    }

    static ButtonsPress Button(string name)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<SpriteRenderer>().sprite = white;
        ButtonsPress button = o.AddComponent<ButtonsPress>();
        button.layer_white = white;
        button.layer_orange = orange;
        return button;
    }

    static GameObject Icon(string name)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return o;
    }
}
