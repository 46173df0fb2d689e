/// <summary>
/// Bridge contract for installation checks, launching, market choice, opening a URL and reading the
/// language.
/// </summary>
public interface IHomeZenreno
{
    bool IsInstallationZenreno();
    bool isInstallationSimba();
    void ChoosedMarket();
    void StarttheZenreno();
    bool IsZenrenoRun();
    void OpenHyperlink(string url);
    string GetLanguage();
}
