// Stand-in for the outside memory library behind `using Magic;`, which no registry serves.
// Only the members the client calls: each reads or writes that many bytes at the address in the
// process behind the handle, through the client's own kernel32 declarations. A failed read gives 0.
using System;

namespace Magic
{
	public static class SMemory
	{
		static byte[] Read(IntPtr hProcess, uint dwAddress, int nSize, bool bReverse)
		{
			byte[] buffer = new byte[nSize];
			kernel32.ReadProcessMemory(hProcess, new IntPtr(dwAddress), buffer, (uint)nSize, 0);
			if (bReverse)
			{
				Array.Reverse(buffer);
			}
			return buffer;
		}

		static void Write(IntPtr hProcess, uint dwAddress, byte[] buffer)
		{
			kernel32.WriteProcessMemory(hProcess, new IntPtr(dwAddress), buffer, new UIntPtr((uint)buffer.Length), IntPtr.Zero);
		}

		public static uint ReadUInt(IntPtr hProcess, uint dwAddress)
		{
			return ReadUInt(hProcess, dwAddress, false);
		}

		public static uint ReadUInt(IntPtr hProcess, uint dwAddress, bool bReverse)
		{
			return BitConverter.ToUInt32(Read(hProcess, dwAddress, 4, bReverse), 0);
		}

		public static int ReadInt(IntPtr hProcess, uint dwAddress)
		{
			return ReadInt(hProcess, dwAddress, false);
		}

		public static int ReadInt(IntPtr hProcess, uint dwAddress, bool bReverse)
		{
			return BitConverter.ToInt32(Read(hProcess, dwAddress, 4, bReverse), 0);
		}

		public static float ReadFloat(IntPtr hProcess, uint dwAddress, bool bReverse)
		{
			return BitConverter.ToSingle(Read(hProcess, dwAddress, 4, bReverse), 0);
		}

		public static byte ReadByte(IntPtr hProcess, uint dwAddress)
		{
			return Read(hProcess, dwAddress, 1, false)[0];
		}

		public static void WriteInt(IntPtr hProcess, uint dwAddress, int value)
		{
			Write(hProcess, dwAddress, BitConverter.GetBytes(value));
		}

		public static void WriteFloat(IntPtr hProcess, uint dwAddress, float value)
		{
			Write(hProcess, dwAddress, BitConverter.GetBytes(value));
		}

		public static void WriteByte(IntPtr hProcess, uint dwAddress, byte value)
		{
			Write(hProcess, dwAddress, new byte[] { value });
		}
	}
}
