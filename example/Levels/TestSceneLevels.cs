// Level builders for the test scenes: what their scenes hold, with no logic of their own.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class TestSceneLevels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("demo_fsm", () => new GameObject("DemoTestFinite").AddComponent<DemoTestFinite>());
        }
    }
}
