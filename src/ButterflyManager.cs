/*
 * Specializes IWGameManagerBase for this game, returning the name "Butterfly" and two languages,
 * English then Chinese.
 */
using UnityEngine;

public class ButterflyManager : IWGameManagerBase<ButterflyManager>
{
    public override string GameApplicationName()
    {
        return "Butterfly";
    }

    public override string[] GameLanguage()
    {
        return new string[2] { "English", "Chinese" };
    }
}
