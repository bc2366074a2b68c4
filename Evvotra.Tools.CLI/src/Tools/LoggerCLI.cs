/*
 * Saves the login token as JSON in a per-user application data folder named after the executing
 * assembly, and reads it back either as an Authorization header or as expiration text. Saving also
 * fills `Constants.SessionToken`, so later requests in the same run need not read the file. File
 * and parse errors are caught inside each method, so readers get an empty dictionary or empty
 * string instead of an exception. The print helpers write colored status lines for commands.
 */
using Evvotra.Tools.CLI.Helpers.Authorization.DTOs;
using Evvotra.Tools.CLI.Helpers.Base;
using Newtonsoft.Json;
using System.IO;
using System.Reflection;
using System.Text;

namespace Evvotra.Tools.CLI.Tools;

public static class LoggerCLI
{
    public static async Task SaveTokenToHDD(ObjectContainer<ExtendedTokenUserDto> _data)
    {
        // A response with no data prints its message and returns without touching the file or the
        // session.
        if (_data?.Data == null)
        {
            Console.WriteLine(_data?.Message);
            return;
        }

        try
        {
            string tokenFileName = "evvotra.json";
            // An assembly full name reads like "Name, Version=..., Culture=...,
            // PublicKeyToken=...", so the first comma-separated part is the simple name used as
            // the folder.
            var projectName = Assembly.GetExecutingAssembly().FullName.Split(',')[0];
            string tokenPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString(), projectName);
            string tokenFullPath = Path.Combine(tokenPath, tokenFileName);

            if (!Directory.Exists(tokenPath))
                Directory.CreateDirectory(tokenPath);

            if (!File.Exists(tokenFullPath))
                File.Create(tokenFullPath).Close();

            File.WriteAllText(tokenFullPath, JsonConvert.SerializeObject(_data?.Data), Encoding.UTF8);

            // The header value is "Bearer " followed by the token, the same form ReadRequestToken
            // builds from the file.
            Constants.SessionToken = new Dictionary<string, string> { { "Authorization", $"Bearer " + _data?.Data?.Token } };

            Console.WriteLine("Welcome, " + _data?.Data?.User?.Email + "!");
        }
        catch (Exception)
        {
            // Any failure while creating the folder or writing the file is reported here, and the
            // session token may then be left unset.
            Console.WriteLine("Token not saved.");
        }
    }

    /// <summary>
    /// Returns an empty dictionary when the file is missing, holds no token, or cannot be read or
    /// parsed; LoginEngine tells these cases apart from a real token by checking for the
    /// "Authorization" key.
    /// </summary>
    public static Dictionary<string, string> ReadRequestToken()
    {
        try
        {
            var tokenFileName = "evvotra.json";
            var projectName = Assembly.GetExecutingAssembly().FullName.Split(',')[0];
            var tokenPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString(), projectName);
            var tokenFullPath = Path.Combine(tokenPath, tokenFileName);

            if (!File.Exists(tokenFullPath))
                return new Dictionary<string, string>();

            var extendedTokenUserDto = new ExtendedTokenUserDto();

            using (StreamReader Reader = new StreamReader(tokenFullPath))
            {
                var json = Reader.ReadToEnd();
                extendedTokenUserDto = JsonConvert.DeserializeObject<ExtendedTokenUserDto>(json);
            }

            if (extendedTokenUserDto?.Token != null)
            {
                return new Dictionary<string, string> { { "Authorization", $"Bearer " + extendedTokenUserDto?.Token } };
            }

            return new Dictionary<string, string>();
        }
        catch (Exception)
        {
            return new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// Returns the stored expiration as text, or an empty string when there is none;
    /// CheckTokenExpirationTime parses this text back into a DateTime.
    /// </summary>
    public static string ReadTokenExpirationTime()
    {
        try
        {
            var tokenFileName = "evvotra.json";
            var projectName = Assembly.GetExecutingAssembly().FullName.Split(',')[0];
            var tokenPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString(), projectName);
            var tokenFullPath = Path.Combine(tokenPath, tokenFileName);

            if (!File.Exists(tokenFullPath))
                return "";

            var extendedTokenUserDto = new ExtendedTokenUserDto();

            using (StreamReader Reader = new StreamReader(tokenFullPath))
            {
                var json = Reader.ReadToEnd();
                extendedTokenUserDto = JsonConvert.DeserializeObject<ExtendedTokenUserDto>(json);
            }

            if (extendedTokenUserDto!=null && extendedTokenUserDto.Expiration != null)
            {
                return extendedTokenUserDto?.Expiration.ToString();  
            }

            return "";
        }
        catch (Exception)
        {
            return "";
        }
    }
    // Функция печати сообщения об успехе из string
    public static void PrintSuccess(string message)
    {
        // The foreground color is always set to White afterward, whatever it was before the call.
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("Success: " + message);
        Console.ForegroundColor = ConsoleColor.White;
    }

    // Функция печати предупреждения из string
    public static void PrintWarning(string message)
    {
        Console.ForegroundColor = ConsoleColor.DarkYellow;
        Console.WriteLine("Warning: " + message);
        Console.ForegroundColor = ConsoleColor.White;
    }

    // Функция печати ошибки из string
    public static void PrintError(string message)
    {
        Console.ForegroundColor = ConsoleColor.Red;
        Console.WriteLine("Error: " + message);
        Console.ForegroundColor = ConsoleColor.White;
    }
}
