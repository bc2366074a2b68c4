/*
 * Animates a one-character spinner at the cursor on a background task. Each frame is written and
 * the cursor is stepped back, so the next frame, 100 ms later, lands in the same cell. Start hides
 * the cursor and creates a cancellation source in a shared static field. Stop cancels it, and the
 * loop then ends and shows the cursor again.
 */
namespace Evvotra.Tools.CLI.Tools;

public static class ConsoleSpinner
{
    private static readonly char[] _spinnerFrames = { '|', '/', '-', '\\' };
    private static int _spinnerIndex = 0;
    /// <summary>
    /// Replaced on every Start, so Stop cancels only the most recent spinner.
    /// </summary>
    public static CancellationTokenSource Cancellation;

    public static void Start()
    {
        Cancellation = new CancellationTokenSource();
        CancellationToken token = Cancellation.Token;
        Console.CursorVisible = false;
        Task.Run(() =>
        {
            while (!token.IsCancellationRequested)
            {
                var spinnerFrame = _spinnerFrames[_spinnerIndex];
                // Wraps around after the last frame: index 3 becomes (3+1)%4 = 0.
                _spinnerIndex = (_spinnerIndex + 1) % _spinnerFrames.Length;
                Console.Write(spinnerFrame);
                Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                Task.Delay(100).Wait();
            }
            Console.CursorVisible = true;
        }, token);
    }

    public static void Stop()
    {
        // When Start has never run, the field is null and this does nothing.
        Cancellation?.Cancel();
    }

}
