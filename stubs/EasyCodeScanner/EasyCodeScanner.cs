/*
 * Stand-in for the QR code scanner plug-in (EasyCodeScanner): the camera's reading is handed in by
 * the host. While the scanner is open, a read text arrives as OnScannerMessage, and its close and
 * manual-entry buttons as OnScannerEvent (EVENT_CLOSED, EVENT_HAND); either closes it.
 */
using System;

public static class EasyCodeScanner
{
    public static event Action<string> OnScannerMessage;
    public static event Action<string> OnScannerEvent;
    public static event Action<string> OnDecoderMessage;

    /// <summary>Whether the scanner's camera view is open.</summary>
    public static bool IsOpen { get; private set; }

    public static void Initialize() { IsOpen = false; }

    public static void launchScanner(bool showUI, string message, int symbols, bool forceLandscape) { IsOpen = true; }

    /// <summary>The camera reads text.</summary>
    public static void Read(string text)
    {
        if (!IsOpen) throw new ArgumentException("the scanner is not open");
        IsOpen = false;
        OnScannerMessage?.Invoke(text);
    }

    /// <summary>A button of the scanner's view is pressed: EVENT_CLOSED or EVENT_HAND.</summary>
    public static void Press(string eventName)
    {
        if (!IsOpen) throw new ArgumentException("the scanner is not open");
        IsOpen = false;
        OnScannerEvent?.Invoke(eventName);
    }
}
