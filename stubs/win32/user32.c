/* Stand-in for user32.dll, which this machine lacks: a plain keyboard that prints each key event
 * the client sends on standard error instead of typing it into the game. */
#include <stdint.h>
#include <stdio.h>

void keybd_event(unsigned char bVk, unsigned char bScan, uint32_t dwFlags, uint32_t dwExtraInfo)
{
	fprintf(stderr, "keybd_event: key 0x%02X scan 0x%02X %s\n", bVk, bScan, dwFlags & 0x2 ? "up" : "down");
}
