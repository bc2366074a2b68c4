/*
 * Supplies the Authorization header and decides at startup whether a saved login is still current.
 * The header comes first from `Constants.SessionToken`, then from the token file, which also fills
 * the cache; otherwise the user is asked to log in. The expiry check reads the saved expiration
 * through LoggerCLI and compares it with the current time.
 */
using Evvotra.Tools.CLI.Helpers.Authorization.DTOs;
using Newtonsoft.Json;

namespace Evvotra.Tools.CLI.Tools;

public static class LoginEngine
{
    public static async Task<Dictionary<string, string>> GetAccessTokenAsync()
    {
        if (Constants.SessionToken != null)
            return Constants.SessionToken;

        var localToken = LoggerCLI.ReadRequestToken();

        if (localToken.ContainsKey("Authorization"))
        {
            Constants.SessionToken = localToken;
            return Constants.SessionToken;
        }

        Console.WriteLine("Not Authorized!..");
        Console.WriteLine("Do you want to login? [y/n]: ");
        // Any key other than y or Y ends the process with exit code 0.
        ConsoleKeyInfo toContinue = Console.ReadKey();

        if (toContinue.KeyChar.ToString().ToUpper() == "Y")
        { 
            Console.WriteLine("To authorize use [authorization] [token] command");
        }
        else
        { 
            Environment.Exit(0);
        }

       
        
        // On the "y" path, nothing has set the session token yet, so the value returned here is
        // still unset.
        return Constants.SessionToken;

      
    }
    
    public static async Task<bool> CheckTokenExpirationTime()
    {
        try
        {
            var localExpirationTime = LoggerCLI.ReadTokenExpirationTime();

            // A failed parse, such as the empty string returned for a missing file, leaves
            // `DateTime.MinValue`, which is always earlier than now, so the method returns false.
            DateTime.TryParse(localExpirationTime, out DateTime tokenExpiration);
            // The current UTC time is turned into text and parsed back, so both values being
            // compared are plain DateTime values.
            DateTime.TryParse(DateTimeOffset.UtcNow.ToString(), out DateTime appStartDateTime);

            if (tokenExpiration < appStartDateTime)
            {
                return false;
            }
            
            
            return true;
        }

        catch(Exception)
        {
            return false;
        }
        
    }
}
