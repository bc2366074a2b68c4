/*
 * Edits one console line after a yellow prompt. It reads keys until Enter and keeps the typed text
 * in a string whose index is the cursor column minus the prompt length. After each edit, the row
 * after the prompt is cleared, the whole text is rewritten, and the cursor is put back. Up and
 * Down swap in entries from the caller's history list. Each non-empty line that is submitted is
 * appended to that list, so the history grows across calls. Delete is ignored, and Left and Right
 * move the cursor only within the prompt-to-text-end range.
 */
using Evvotra.Tools.CLI.Tools;
using PRINETOR.Domain.Core.Extensions;

namespace Evvotra.Tools.CLI.Utils.ConsoleSniffer;

public static class ConsoleSniffer
{
    public static string GetInput(List<string> history)
    {
        var data = "";
        // Starts one past the newest entry so the first Up press shows the last command entered.
        var currentHistoryIndex = history.Count;
        ConsoleKeyInfo key;

        DrawInputSymbols();

        // ReadKey echoes the key, so when a case runs the cursor has already moved past the echoed
        // character.
        while ((key = Console.ReadKey()).Key != ConsoleKey.Enter)
        {
            switch (key.Key)
            {
                case ConsoleKey.Delete:
                    continue;

                case ConsoleKey.Backspace:
                    // Only Ctrl-H's echo moves the cursor back; DEL's echo leaves it in place.
                    if (key.KeyChar != '\b')
                        Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                    data = RemoveFromString(data);
                    if (Console.CursorLeft < Constants.InputSymbol.Length)
                        Console.SetCursorPosition(Constants.InputSymbol.Length, Console.CursorTop);
                    WriteToLine(Console.CursorLeft, data);
                    break;

                case ConsoleKey.UpArrow:
                    // Steps back one entry and stops at the oldest; with no history the line stays.
                    currentHistoryIndex = Math.Max(currentHistoryIndex - 1, 0);
                    // When the lookup gives null, the text already on the line is kept.
                    data = history.GetValueAt(currentHistoryIndex) ?? data;
                    WriteHistory(Console.CursorLeft, data);
                    break;

                case ConsoleKey.DownArrow:
                    // Steps forward one entry and stops at the newest.
                    currentHistoryIndex = Math.Min(currentHistoryIndex + 1, history.Count - 1);
                    data = history.GetValueAt(currentHistoryIndex) ?? data;
                    WriteHistory(Console.CursorLeft, data);
                    break;

                case ConsoleKey.LeftArrow:
                    if (Console.CursorLeft > Constants.InputSymbol.Length)
                        SetCursor(false, data.Length);
                    break;

                case ConsoleKey.RightArrow:
                    // The right limit is the column just after the last character of the text.
                    if (Console.CursorLeft < Constants.InputSymbol.Length + (data?.Length ?? 0))
                        SetCursor(true, data.Length);
                    break;

                default:
                    data = GetString(data, key);
                    WriteToLine(Console.CursorLeft, data);
                    break;
            }
        }

        // Empty lines are never stored, but repeated commands are each added again.
        if (data != "")
            history.Add(data);
        Console.WriteLine();
        return data;
    }
    private static string GetString(string value, ConsoleKeyInfo newData)
    {
        // The echo has already moved the cursor one column right, so one more is subtracted. With
        // prompt ">>>" and text "ab", typing c moves the cursor from 5 to 6, and the index is
        // 6-3-1 = 2, giving "abc".
        var positionX = Console.CursorLeft - Constants.InputSymbol.Length - 1;
        value = value ?? "";
        return value.Insert(positionX, newData.KeyChar.ToString());
    }
    private static string RemoveFromString(string command)
    {
        // The cursor already stands on the character to remove, so its index is the cursor
        // column minus the prompt length.
        if (Console.CursorLeft + 1 > Constants.InputSymbol.Length)
        {
            // An empty command stays empty instead of calling Remove.
            command = command.Any() ? command.Remove(Console.CursorLeft - Constants.InputSymbol.Length, 1) : string.Empty;
        }
        return command;
    }
    private static void SetCursor(bool isMoveToRight, int maxRightPosition)
    {
        var positionX = Console.CursorLeft;
        if (isMoveToRight)
            positionX++;
        else
            positionX--;

        Console.SetCursorPosition(positionX, Console.CursorTop);
    }
    /// <summary>
    /// Puts the cursor at the end of the recalled text, not at its earlier column.
    /// </summary>
    private static void WriteHistory(int positionX, string history)
    {
        WriteToLine(positionX, history);
        Console.SetCursorPosition(Constants.InputSymbol.Length + (history?.Length ?? 0), Console.CursorTop);
    }
    private static void WriteToLine(int positionX, string data)
    {
        ClearCurrentConsoleLine();
        Console.Write(data);
        // Returns the cursor to the column it held before the rewrite.
        Console.SetCursorPosition(positionX, Console.CursorTop);
    }
    private static void ClearCurrentConsoleLine()
    {
        var currentLineCursor = Console.CursorTop;
        Console.SetCursorPosition(Constants.InputSymbol.Length, currentLineCursor);
        // Blanks the row from the end of the prompt to the window edge, so leftover characters
        // from longer text disappear.
        Console.Write(new string(' ', Console.WindowWidth - Constants.InputSymbol.Length));
        Console.SetCursorPosition(Constants.InputSymbol.Length, currentLineCursor);
    }
    private static void DrawInputSymbols()
    {
        // Starts at column 0 so the prompt is drawn at the left edge even if the cursor was
        // elsewhere on the row.
        Console.SetCursorPosition(0, Console.CursorTop);
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.Write(Constants.InputSymbol);
        Console.ForegroundColor = ConsoleColor.White;
        Console.SetCursorPosition(Constants.InputSymbol.Length, Console.CursorTop);
    }
}
