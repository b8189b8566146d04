using System;
using System.Runtime.InteropServices;

/// <summary>
/// P/Invoke declarations for the kernel32 calls the client uses to open the game process, read and
/// write its memory, and start threads inside it. Every handle argument must come from OpenProcess
/// with the matching access rights.
/// </summary>
class kernel32
{
    /// <summary>
    /// Fills lpBuffer with iSize bytes read from lpBaseAddress in the target process. The buffer
    /// must hold at least iSize bytes. A false return means the read failed and the buffer contents
    /// cannot be relied on.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, uint iSize, uint lpNumberOfBytesRead);

    /// <summary>
    /// Copies nSize bytes from lpBuffer to lpBaseAddress in the target. The handle needs
    /// PROCESS_VM_WRITE and PROCESS_VM_OPERATION. Writing to a read-only or code page fails unless
    /// its protection is first changed with VirtualProtectEx.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool WriteProcessMemory(IntPtr hProc, IntPtr lpBaseAddress, byte[] lpBuffer, UIntPtr nSize, [Out] IntPtr lpNumberOfBytesWritten);

    /// <summary>
    /// Changes page protection for a range in the target process. PAGE_PROTECTION takes a value
    /// from the PAGE_PROTECTION enum, cast to uint.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool VirtualProtectEx(IntPtr hProc, IntPtr lpAddress, uint dwSize, uint PAGE_PROTECTION, [Out] uint lpflOldProtect);

    /// <summary>
    /// Allocates memory inside the target process and returns its base address, or IntPtr.Zero on
    /// failure. PAGE_ALLOCATION and PAGE_PROTECTION take values from the enums of those names, cast
    /// to uint.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern IntPtr VirtualAllocEx(IntPtr hProc, IntPtr lpAddress, UInt64 dwSize, uint PAGE_ALLOCATION, uint PAGE_PROTECTION);

    /// <summary>
    /// Frees memory obtained from VirtualAllocEx. PAGE_DEALLOCATION takes a value from the
    /// PAGE_DEALLOCATION enum.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool VirtualFreeEx(IntPtr hProc, IntPtr lpAddress, UInt64 dwSize, uint PAGE_DEALLOCATION);

    /// <summary>
    /// dwDesiredAccess is a bitwise OR of PROCESS_ACCESS flags. For example, PROCESS_VM_READ |
    /// PROCESS_VM_WRITE | PROCESS_VM_OPERATION gives 0x10 | 0x20 | 0x8 = 0x38. A zero return means
    /// the process could not be opened.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern IntPtr OpenProcess(uint dwDesiredAccess, int InterhitHandle, uint dwProcessId);

    /// <summary>
    /// Looks up an exported function by name in a module loaded in this process. The result is an
    /// address in this process.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

    [DllImport("kernel32.dll")]
    public static extern IntPtr GetModuleHandle(string lpModuleName);

    [DllImport("kernel32.dll")]
    public static extern IntPtr LoadLibrary(string lpLibFileName);

    [DllImport("kernel32.dll")]
    public static extern IntPtr FreeLibrary(long lpLibFileName);

    /// <summary>
    /// Starts a thread in the target at lpStartAddress and passes it lpParameter. The handle needs
    /// PROCESS_CREATE_THREAD. dwCreationFlags takes a value from THREAD_CREATION_FLAGS.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern IntPtr CreateRemoteThread(IntPtr ProcessHandle, IntPtr lpThreadAttributes, uint dwStackSize, IntPtr lpStartAddress, IntPtr lpParameter, uint dwCreationFlags, [Out] IntPtr lpThread);
}

/// <summary>
/// Windows virtual-key codes, as used with the Win32 keyboard input functions. Digits and letters
/// equal their ASCII codes, for example VK_A = 'A' = 0x41.
/// </summary>
public class VK
{
    public const byte VK_LBUTTON = 0x01; 
    public const byte VK_RBUTTON = 0x02; 
    public const byte VK_CANCEL = 0x03; 
    public const byte VK_MBUTTON = 0x04; 
    public const byte VK_XBUTTON1 = 0x05; 
    public const byte VK_XBUTTON2 = 0x06; 
    public const byte VK_BACKSPACE = 0x08;
    public const byte VK_TAB = 0x09; 
    public const byte VK_RETURN = 0x0D; 
    public const byte VK_SHIFT = 0x10;
    public const byte VK_CONTROL = 0x11;
    public const byte VK_ESCAPE = 0x1B; 
    public const byte VK_SPACE = 0x20; 
    public const byte VK_LEFT = 0x25; 
    public const byte VK_UP = 0x26; 
    public const byte VK_RIGHT = 0x27; 
    public const byte VK_DOWN = 0x28; 
    public const byte VK_F1 = 0x70; 
    public const byte VK_F2 = 0x71; 
    public const byte VK_F3 = 0x72; 
    public const byte VK_F4 = 0x73; 
    public const byte VK_F5 = 0x74; 
    public const byte VK_F6 = 0x75; 
    public const byte VK_F7 = 0x76; 
    public const byte VK_F8 = 0x77; 
    public const byte VK_F9 = 0x78; 
    public const byte VK_F10 = 0x79; 
    public const byte VK_F11 = 0x7A; 
    public const byte VK_F12 = 0x7B; 
    public const byte VK_OEM_2 = 0xBF;
    public const byte VK_0 = 0x30; 
    public const byte VK_1 = 0x31; 
    public const byte VK_2 = 0x32; 
    public const byte VK_3 = 0x33;
    public const byte VK_4 = 0x34; 
    public const byte VK_5 = 0x35; 
    public const byte VK_6 = 0x36; 
    public const byte VK_7 = 0x37; 
    public const byte VK_8 = 0x38; 
    public const byte VK_9 = 0x39; 
    public const byte VK_A = 0x41; 
    public const byte VK_B = 0x42; 
    public const byte VK_C = 0x43;
    public const byte VK_D = 0x44; 
    public const byte VK_E = 0x45; 
    public const byte VK_F = 0x46; 
    public const byte VK_G = 0x47; 
    public const byte VK_H = 0x48; 
    public const byte VK_I = 0x49;
    public const byte VK_J = 0x4A;
    public const byte VK_K = 0x4B;
    public const byte VK_L = 0x4C;
    public const byte VK_M = 0x4D;
    public const byte VK_N = 0x4E;
    public const byte VK_O = 0x4F;
    public const byte VK_P = 0x50; 
    public const byte VK_Q = 0x51; 
    public const byte VK_R = 0x52; 
    public const byte VK_S = 0x53; 
    public const byte VK_T = 0x54;
    public const byte VK_U = 0x55;
    public const byte VK_V = 0x56;
    public const byte VK_W = 0x57; 
    public const byte VK_X = 0x58; 
    public const byte VK_Y = 0x59; 
    public const byte VK_Z = 0x5A;
}

/// <summary>
/// Keyboard set-1 scan codes, which give physical key positions. These are not virtual-key codes,
/// so the same key has different values in VK and SC, for example A is 0x41 in VK but 0x1E here.
/// </summary>
public class SC
{
    /// <summary>
    /// SC_0 comes after SC_9 because 0 is the last key of the top row. SC_1 starts at 0x02,
    /// directly after SC_ESCAPE at 0x01.
    /// </summary>
    public const byte SC_0 = 0x0B;
    public const byte SC_1 = 0x02;
    public const byte SC_2 = 0x03;
    public const byte SC_3 = 0x04;
    public const byte SC_4 = 0x05;
    public const byte SC_5 = 0x06;
    public const byte SC_6 = 0x07;
    public const byte SC_7 = 0x08;
    public const byte SC_8 = 0x09;
    public const byte SC_9 = 0x0A;
    public const byte SC_BACKSPACE = 0x0E;
    public const byte SC_TAB = 0x0F;
    public const byte SC_ENTER = 0x1C;
    public const byte SC_LSHIFT = 0x2A;
    public const byte SC_RSHIFT = 0x36;
    public const byte SC_ESCAPE = 0x01;
    public const byte SC_SPACE = 0x39;
    public const byte SC_F1 = 0x3B;
    public const byte SC_F2 = 0x3C;
    public const byte SC_F3 = 0x3D;
    public const byte SC_F4 = 0x3E;
    public const byte SC_F5 = 0x3F;
    public const byte SC_F6 = 0x40;
    public const byte SC_F7 = 0x41;
    public const byte SC_F8 = 0x42;
    public const byte SC_F9 = 0x43;
    public const byte SC_F10 = 0x44;
    public const byte SC_F11 = 0x57;
    public const byte SC_F12 = 0x58;
    public const byte SC_Q = 0x10;
    public const byte SC_W = 0x11;
    public const byte SC_E = 0x12;
    public const byte SC_R = 0x13;
    public const byte SC_T = 0x14;
    public const byte SC_Y = 0x15;
    public const byte SC_U = 0x16;
    public const byte SC_I = 0x17;
    public const byte SC_O = 0x18;
    public const byte SC_P = 0x19;
    public const byte SC_A = 0x1E;
    public const byte SC_S = 0x1F;
    public const byte SC_D = 0x20;
    public const byte SC_F = 0x21;
    public const byte SC_G = 0x22;
    public const byte SC_H = 0x23;
    public const byte SC_J = 0x24;
    public const byte SC_K = 0x25;
    public const byte SC_L = 0x26;
    public const byte SC_Z = 0x2C;
    public const byte SC_X = 0x2D;
    public const byte SC_C = 0x2E;
    public const byte SC_V = 0x2F;
    public const byte SC_B = 0x30;
    public const byte SC_N = 0x31;
    public const byte SC_M = 0x32;
    public const byte SC_SLASH = 0x35;
}

/// <summary>
/// MessageBox button-style values as defined by the Win32 MessageBox function.
/// </summary>
public enum MESSAGEBOX_TYPE : uint
{
    mb_ok = 0x00000000,
    mb_okcancel = 0x00000001,
    mb_abortretryignore = 0x00000002,
    mb_yesnocancel = 0x00000003
}

/// <summary>
/// mem_commit and mem_reserve can be OR-ed together, giving 0x3000, to reserve and commit memory in
/// one call.
/// </summary>
public enum PAGE_ALLOCATION : uint
{
    mem_commit = 0x1000,
    mem_reserve = 0x2000,
    mem_reset = 0x80000
}

/// <summary>
/// With mem_release the size passed to VirtualFreeEx must be zero.
/// </summary>
public enum PAGE_DEALLOCATION : uint
{
    mem_decommit = 0x4000,
    mem_release = 0x8000
}

/// <summary>
/// Only the execute variants are listed. page_execute_read_write (0x40) makes a page writable and
/// runnable at the same time.
/// </summary>
public enum PAGE_PROTECTION : uint
{
    page_execute = 0x10,
    page_execute_read = 0x20,
    page_execute_read_write = 0x40,
    page_execute_writecopy = 0x80
}

public struct PROCESS_ACCESS
{
    public const uint PROCESS_CREATE_THREAD = 0x2;
    public const uint PROCESS_DUP_HANDLE = 0x40;
    public const uint PROCESS_QUERY_INFORMATION = 0x400;
    public const uint PROCESS_SET_INFORMATION = 0x200;
    public const uint PROCESS_TERMINATE = 0x1;
    public const uint PROCESS_VM_OPERATION = 0x8;
    public const uint PROCESS_VM_READ = 0x10;
    public const uint PROCESS_VM_WRITE = 0x20;
    public const uint SYNCHRONIZE = 0x100000;
    /// <summary>
    /// PROCESS_ALL_ACCESS covers every flag above, together with the standard rights.
    /// </summary>
    public const uint PROCESS_ALL_ACCESS = 0x1F0FFF;
}

public enum THREAD_CREATION_FLAGS : uint
{
    zero = 0x00000000,
    create_suspended = 0x00000004,
    STACK_SIZE_PARAM_IS_A_RESERVATION = 0x00010000
}
