/*
 * Maps screen names to scene build indices and loads a scene by index through Unity's
 * SceneManager, replacing the current scene.
 */
using UnityEngine;



public static class Levels
{
    public const int Logo = 0;
    public const int MainMenu = 0;
    public const int StudyCards = 1;
    public const int Exam = 2;
    public const int About = 3;
    public const int Settings = 4;
    public const int SlideShow = 5;

    public static void SelectLevel(int level)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(level);
    }
}
