/* Stand-in for the game Gothic2.exe, which is not here: no game, only the memory the client reads
 * and writes. The client keeps addresses as 32-bit numbers, so everything lies at fixed low
 * addresses: at 0x8CECBC a pointer to the player, at 0xAB3624 (fokus.BASE) a pointer to the
 * focused NPC, both with the fields of `player` in memory_offsets.cs. It prints its command line,
 * then the NPC's position and health and the player's health whenever they change, until closed. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/prctl.h>
#include <unistd.h>

#define PLAYER_POINTER 0x8CECBC
#define FOKUS_POINTER 0xAB3624
#define OBJECTS 0x10000000

static void map(uintptr_t address, size_t size)
{
	if (mmap((void *)(address & ~(uintptr_t)0xFFF), size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED, -1, 0) == MAP_FAILED)
	{
		perror("mmap");
		_exit(1);
	}
}

#define FLOAT(o, offset) (*(volatile float *)((o) + (offset)))
#define INT(o, offset) (*(volatile int32_t *)((o) + (offset)))

static void character(unsigned char *o, float x, float y, float z, int level)
{
	FLOAT(o, 0x48) = x;     /* X */
	FLOAT(o, 0x68) = y;     /* Y */
	FLOAT(o, 0x58) = z;     /* Z */
	FLOAT(o, 0x3C) = 1;     /* XROT */
	FLOAT(o, 0x60) = 1;     /* NZROT */
	INT(o, 0x1B8) = 100;    /* HEALTH */
	INT(o, 0x1C0) = 10;     /* MANA */
	INT(o, 0x1C8) = 20;     /* STRENGTH */
	INT(o, 0x1CC) = 15;     /* DEXTERITY */
	INT(o, 0x234) = level;  /* LEVEL */
	INT(o, 0x230) = 3;      /* GUILD */
	INT(o, 0x42C) = 50;     /* CURRENTXP */
	INT(o, 0x430) = 500;    /* NEXTLEVELXP */
	INT(o, 0x1F0) = 5;      /* PROT_EDGE */
	INT(o, 0x1F4) = 6;      /* PROT_BLUNT */
	INT(o, 0x1F8) = 7;      /* PROT_FIRE */
	INT(o, 0x200) = 8;      /* PROT_MAGIC */
	o[0x250] = 0;           /* FIGHT_POS */
	o[0x76C] = 0;           /* BODYSTATE */
}

int main(int argc, char **argv)
{
	prctl(PR_SET_PTRACER, PR_SET_PTRACER_ANY);
	map(PLAYER_POINTER, 0x1000);
	map(FOKUS_POINTER, 0x1000);
	map(OBJECTS, 0x2000);
	unsigned char *player = (unsigned char *)OBJECTS, *npc = (unsigned char *)OBJECTS + 0x1000;
	character(player, 100, 200, 300, 1);
	character(npc, 150, 200, 350, 2);
	*(volatile uint32_t *)PLAYER_POINTER = OBJECTS;
	*(volatile uint32_t *)FOKUS_POINTER = OBJECTS + 0x1000;

	printf("Gothic2:");
	for (int i = 0; i < argc; i++)
		printf(" %s", argv[i]);
	printf("\n");
	fflush(stdout);
	float last[3] = { 0 };
	int lasthealth[2] = { -1, -1 };
	for (;;)
	{
		float now[3] = { FLOAT(npc, 0x48), FLOAT(npc, 0x68), FLOAT(npc, 0x58) };
		int health[2] = { INT(npc, 0x1B8), INT(player, 0x1B8) };
		if (memcmp(now, last, sizeof now) != 0 || memcmp(health, lasthealth, sizeof health) != 0)
		{
			printf("NPC: X %g Y %g Z %g HEALTH %d; gracz: HEALTH %d\n", now[0], now[1], now[2], health[0], health[1]);
			fflush(stdout);
			memcpy(last, now, sizeof now);
			memcpy(lasthealth, health, sizeof health);
		}
		usleep(100000);
	}
}
