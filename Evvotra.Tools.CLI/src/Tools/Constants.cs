/*
 * Holds process-wide values. These are the session header map filled by the login code, the prompt
 * text whose length the input reader uses as its column offset, a base API address, and the
 * startup banner.
 */
namespace Evvotra.Tools.CLI.Tools;

public static class Constants
{
    /// <summary>
    /// Stays null until a login saves a token or a saved token is read; LoginEngine checks this
    /// before going to the file.
    /// </summary>
    public static Dictionary<string, string> SessionToken { get; set; }
    public const string InputSymbol = ">>>";
    public const string urlDomain = "https://api.service.example/api/v4/";

    public static string banner = @"
  ____                          ___  ____  
 | __ )  ___   ___  _ __ ___   / _ \/ ___| 
 |  _ \ / _ \ / _ \| '_ ` _ \ | | | \___ \ 
 | |_) | (_) | (_) | | | | | || |_| |___) |
 |____/ \___/ \___/|_| |_| |_(_)___/|____/ 
                                                                                   
";


}
