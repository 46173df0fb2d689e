/// <summary>
/// Event IDs of the shell that are not in IWGameEventID. They stay clear of IWGameEventID's 101
/// to 118 and the games' 200 to 250.
/// </summary>
public static class IWGDefinition
{
    /// <summary>
    /// The application was paused or resumed; parameter 0 is the bool pause.
    /// </summary>
    public const int IW_SoundListener_Pause = 300;
}
