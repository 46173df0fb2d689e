// Level builders for the test scenes: what their scenes hold, with no logic of their own.
using UnityEngine;

namespace ButterflyPlayer
{
    /// <summary>
    /// Registers four test levels: demo_fsm and test_dotween are built by inline lambdas, and
    /// gl04_test and test_button by the methods below. GL04Test puts three sprites under one root
    /// at x -1, 0 and 1 and gives its script a Sprites/Diffuse material.
    /// </summary>
    public static class TestSceneLevels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("demo_fsm", () => new GameObject("DemoTestFinite").AddComponent<DemoTestFinite>());
            EngineHost.RegisterLevel("test_dotween", () => new GameObject("TestDotween").AddComponent<TestDotween>().mCurver = Make.Curve(0, 0, 0.5f, 1, 1, 0));
            EngineHost.RegisterLevel("gl04_test", GL04Test);
            EngineHost.RegisterLevel("test_button", TestButton);
        }

        static void GL04Test()
        {
            GameObject root = Make.Obj("GL04Test");
            for (int i = 0; i < 3; i++)
                Make.Sprite(Make.Obj("Sprite" + i, root, i - 1, 0));
            root.AddComponent<GL04Test>().mMat = new Material(Shader.Find("Sprites/Diffuse")) { name = "GL04TestMaterial" };
        }

        static void TestButton()
        {
            GameObject button = Make.Touchable("Button", null, 0, 0, 2, 1);
            // Touchable's own sprite is replaced by ButtonUp, and ButtonDown goes to the script as
            // desSprite.
            button.GetComponent<SpriteRenderer>().sprite = Make.BlankSprite("ButtonUp", 2, 1);
            button.AddComponent<SCTouchButton2D>().desSprite = Make.BlankSprite("ButtonDown", 2, 1);
        }
    }
}
