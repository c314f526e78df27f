// Stands in for the Unity player's scenes: each creates the objects that the scripts look up, as
// blank placeholder cubes, and attaches the scripts with the values the inspector would give them.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register("scene_start_up", StartUp);
        Engine.Register("scene_circulation", Circulation);
        Engine.Register("scene_anatomy", () => Parts<mouse_over_text>().AddComponent<mouse_on_anatomy>());
        Engine.Register("scene_quiz", () => Parts<quiz_over_text>().AddComponent<quiz>());
    }

    static GameObject Cube(string name, float x, float y, float scale = 1)
    {
        GameObject o = GameObject.CreatePrimitive(PrimitiveType.Cube);
        o.name = name;
        o.transform.position = new Vector3(x, y, 0);
        o.transform.localScale = new Vector3(scale, scale, scale);
        return o;
    }

    static void StartUp()
    {
        Cube("heart", 0, 0, 3).AddComponent<HeartRotate>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<MouseLook>();
        camera.AddComponent<heart_beating_control_f>().str = "tmp-";
    }

    static void Circulation()
    {
        heart_beating_control_f heart = new GameObject("Main Camera").AddComponent<heart_beating_control_f>();
        heart.str = "heart_frame_";
        heart.no_of_frame = 4;
        heart.scale = 1;
        for (int i = 0; i < heart.no_of_frame; i++)
            Cube(heart.str + i, 0, 1);
        Cube("point_cube", -5, 4.25f, 0.15f);
        Cube("obj_pnt_0", -5, 4.25f, 0.075f);
        heart.gameObject.AddComponent<display_ecg>();
        heart.gameObject.AddComponent<show_button_circulation>();
    }

    // A cube for each name in the object_name resource, with T, in two rows of four clear of the
    // windows and text panels; returns the camera's object for the scene's script.
    static GameObject Parts<T>() where T : MonoBehaviour, new()
    {
        string[] names = ((TextAsset)Resources.Load("object_name")).text.Split('#');
        for (int i = 0; i < names.Length; i++)
            Cube(names[i], -3 + 1.5f * (i % 4), i < 4 ? 1 : -1).AddComponent<T>();
        return new GameObject("Main Camera");
    }
}
