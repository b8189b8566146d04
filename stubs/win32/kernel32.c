/* Stand-in for kernel32.dll, which this machine lacks: only the calls the client makes.
 * A process handle is the process id; memory is read and written through /proc/<pid>/mem. */
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

intptr_t OpenProcess(uint32_t dwDesiredAccess, int bInheritHandle, uint32_t dwProcessId)
{
	return dwProcessId != 0 && kill((pid_t)dwProcessId, 0) == 0 ? (intptr_t)dwProcessId : 0;
}

static int process_memory(intptr_t hProcess, uintptr_t address, unsigned char *buffer, size_t size, int write)
{
	char path[32];
	snprintf(path, sizeof path, "/proc/%ld/mem", (long)hProcess);
	int fd = open(path, write ? O_RDWR : O_RDONLY);
	if (fd < 0)
		return 0;
	ssize_t done = write ? pwrite(fd, buffer, size, (off_t)address) : pread(fd, buffer, size, (off_t)address);
	close(fd);
	return done == (ssize_t)size;
}

int ReadProcessMemory(intptr_t hProcess, uintptr_t lpBaseAddress, unsigned char *lpBuffer, uint32_t nSize, uint32_t lpNumberOfBytesRead)
{
	return process_memory(hProcess, lpBaseAddress, lpBuffer, nSize, 0);
}

int WriteProcessMemory(intptr_t hProcess, uintptr_t lpBaseAddress, unsigned char *lpBuffer, size_t nSize, void *lpNumberOfBytesWritten)
{
	return process_memory(hProcess, lpBaseAddress, lpBuffer, nSize, 1);
}
