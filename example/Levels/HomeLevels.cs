// The home level: its enter button, an NGUI button wired in the scene to IWNguiMgr.HomeEnterButton.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class HomeLevels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("home", () =>
                Make.Touchable("EnterButton", null, 0, -2, 2, 1).AddComponent<UIButton>().onClick.Add(new EventDelegate(Singleton<IWNguiMgr>.Single, "HomeEnterButton")));
        }
    }
}
