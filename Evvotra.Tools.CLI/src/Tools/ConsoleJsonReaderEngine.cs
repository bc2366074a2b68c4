/*
 * Turns lines typed on the console into one JSON object string, stopping at the first empty line
 * or end of input. It adds an opening brace when the first line lacks one and a comma after each
 * line not ending in a comma or brace, then closes the text with a brace. For example, the lines
 * `"a": 1` and `"b": 2` give `{"a": 1,"b": 2,}`.
 */
namespace Evvotra.Tools.CLI.Tools
{
    public static class ConsoleJsonReaderEngine
    {
        public static string ReadJsonFormat()
        {
            string objects = "";
            string line = "";
            while (!string.IsNullOrEmpty(line = Console.ReadLine()))
            {
                // Only the first collected line is checked for a leading brace, because `objects`
                // is empty only then.
                if (string.IsNullOrEmpty(objects) && line[0] != '{')
                {
                    objects += "{";
                }

                if (!line[line.Length-1].Equals(',') && !line[line.Length-1].Equals('{') && !line[line.Length-1].Equals('}'))
                {
                    line += ",";
                }

                objects += line;
            }
            // An empty first line collects nothing, so the request is an empty object.
            if (string.IsNullOrEmpty(objects))
            {
                objects = "{";
            }
            if (objects[objects.Length-1] != '}')
            {
                objects += "}";
            }

            return objects;
        }
    }
}
