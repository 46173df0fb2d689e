/// <summary>
/// Integer event ids for one game, numbered 200 through 208 in sequence, with Complete set apart at
/// 250.
/// </summary>
public static class GL09_ID
{
    public const int None = 200;
    public const int Init = 201;
    public const int Input = 202;
    public const int OpenInput = 203;
    public const int CloseInput = 204;
    public const int CompleteOneStage = 205;
    public const int BeginNextStage = 206;
    public const int CompleteOne = 207;
    public const int GameEffect01 = 208;
    public const int Complete = 250;
}
