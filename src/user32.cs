using System;
using System.Runtime.InteropServices;

/// <summary>
/// P/Invoke declaration for the user32 call the client uses to type keys into the game.
/// </summary>
class user32
{
    /// <summary>
    /// Sends one key event: bVk is a virtual-key code from VK, bScan a scan code from SC, dwFlags
    /// 0 for key down and 0x2 for key up.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);
}
