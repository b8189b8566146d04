namespace g2nk_cs_klient
{
    public struct fokus
    {
        /// <summary>
        /// Absolute address in the game's memory that holds a pointer to the focused character. The
        /// members that follow are byte offsets from that pointer.
        /// </summary>
        public const uint BASE = 0xAB3624;
        public const uint ISALIVE = 0x498;
        public const uint UNK = 0x9AC;
    }

    /// <summary>
    /// Byte offsets from the start of a character object. The stored order of the position fields
    /// is X (0x48), Z (0x58), Y (0x68), so the names do not follow memory order.
    /// </summary>
    public struct player
    {
        public const uint X = 0x48;
        public const uint Y = 0x68;
        public const uint Z = 0x58;
        public const uint XROT = 0x3C;
        public const uint ZROT = 0x40;
        public const uint YROT = 0x44;
        public const uint NXROT = 0x64;
        public const uint NYROT = 0x5C;
        public const uint NZROT = 0x60;
        /// <summary>
        /// The value stored at this offset is compared against the bodystates constants.
        /// </summary>
        public const uint BODYSTATE = 0x76C;
        public const uint HEALTH = 0x1B8;
        public const uint MANA = 0x1C0;
        public const uint STRENGTH = 0x1C8;
        public const uint DEXTERITY = 0x1CC;
        public const uint LEVEL = 0x234;
        /// <summary>
        /// The value stored at this offset is compared against the guild enum.
        /// </summary>
        public const uint GUILD = 0x230;
        public const uint FIGHT_POS = 0x250;
        /// <summary>
        /// CURRENTXP and NEXTLEVELXP are adjacent 4-byte fields.
        /// </summary>
        public const uint CURRENTXP = 0x42C;
        public const uint NEXTLEVELXP = 0x430;
        public const uint PROT_EDGE = 0x1F0;
        public const uint PROT_BLUNT = 0x1F4;
        public const uint PROT_FIRE = 0x1F8;
        public const uint PROT_MAGIC = 0x200;
    }
    public struct played_animation
    {
        public const uint example = 0x0;
    }
    /// <summary>
    /// Numbers for weapon modes. Value 2 is not listed, so a read of 2 matches no constant here.
    /// </summary>
    public struct weapon_type {
        public const int none = 0;
        public const int fist = 1;
        public const int sword1h = 3;
        public const int sword2h = 4;
        public const int bow = 5;
        public const int xbow = 6;
        public const int magic = 7;
    }

    /// <summary>
    /// Body-state numbers, one byte each, ranging from 0 to 30 with no gaps.
    /// </summary>
    public struct bodystates
    {
        public const byte BS_STAND = 0;
        public const byte BS_WALK = 1;
        public const byte BS_SNEAK = 2;
        public const byte BS_RUN = 3;
        public const byte BS_SPRINT = 4;
        public const byte BS_SWIM = 5;
        public const byte BS_CRAWL = 6;
        public const byte BS_DIVE = 7;
        public const byte BS_JUMP = 8;
        public const byte BS_CLIMB = 9;
        public const byte BS_FALL = 10;
        public const byte BS_SIT = 11;
        public const byte BS_LIE = 12;
        public const byte BS_INVENTORY = 13;
        public const byte BS_ITEMINTERACT = 14;
        public const byte BS_MOBINTERACT = 15;
        public const byte BS_MOBINTERACT_INTERRUPT = 16;
        public const byte BS_TAKEITEM = 17;
        public const byte BS_DROPITEM = 18;
        public const byte BS_THROWITEM = 19;
        public const byte BS_PICKPOCKET = 20;
        public const byte BS_STUMBLE = 21;
        public const byte BS_UNCONSCIOUS = 22;
        public const byte BS_DEAD = 23;
        public const byte BS_AIMNEAR = 24;
        public const byte BS_AIMFAR = 25;
        public const byte BS_HIT = 26;
        public const byte BS_PARADE = 27;
        public const byte BS_CASTING = 28;
        public const byte BS_PETRIFIED = 29;
        public const byte BS_CONTROLLING = 30;
    }

    /// <summary>
    /// Indices into a fixed animation list kept by the client. They are not game memory offsets,
    /// and a new entry has to take the next free number, 28.
    /// </summary>
    public struct anims_name
    {
        public const byte S_RUN = 0;
        public const byte S_FISTRUN = 1;
        public const byte S_FISTATTACK = 2;
        public const byte S_1HRUN = 3;
        public const byte S_1HATTACK = 4;
        public const byte T_1HATTACKL = 5;
        public const byte T_1HATTACKR = 6;
        public const byte S_2HRUN = 7;
        public const byte S_2HATTACK = 8;
        public const byte T_2HATTACKL = 9;
        public const byte T_2HATTACKR = 10;
        public const byte S_BOWRUN = 11;
        public const byte T_BOWRELOAD = 12;
        public const byte S_CBOWRUN = 13;
        public const byte T_CBOWRELOAD = 14;
        public const byte S_MAGRUN = 15;
        public const byte T_MAGRUN_2_FBTSHOOT = 16;
        public const byte S_CHESTBIG_S1 = 17;
        public const byte S_BOOK_S1 = 18;
        public const byte T_THRONE_S0_2_S1 = 19;
        public const byte T_INNOS_S0_2_S1 = 20;
        public const byte T_BENCH_S0_2_S1 = 21;
        public const byte T_STAND_2_WOUNDEDB = 22;
        public const byte T_1HFREE = 23;
        public const byte S_PEE = 24;
        public const byte T_DANCE_04 = 25;
        public const byte T_DANCE_05 = 26;
        public const byte T_DANCE_06 = 27;
    }

    /// <summary>
    /// Guild numbers start at 1 and each later member counts up by one. Inserting or reordering a
    /// member therefore shifts every value after it. For example, Fleischwanze is 17.
    /// </summary>
    public enum guild : uint
    {
        Paladin = 1,
        Miliz,
        Buerger,
        Magier,
        Novize,
        Drachenjaeger,
        Soeldner,
        Bauer,
        Bandit,
        Straefling,
        Suchender,
        Landbewohner,
        Pirat,
        Wassermagier,
        D,
        EMPTY,
        Fleischwanze,
        Schaf,
        Goblin,
        Goblin_Skelett,
        BGoblin_Skelett,
        Scavenger,
        Riesenratte,
        Feldraeuber,
        Blutfliege,
        Waran,
        Wolf,
        BWolf,
        Minecrawler,
        Lurker,
        Skelett,
        BSkelett,
        Skelett_Magier,
        Zombie,
        Snapper,
        Schattenlaeufer,
        Skelettmonster,
        Harpie,
        Steingolem,
        Feuergolem,
        Eisgolem,
        BGolem,
        Daemon,
        BDaemon,
        Troll,
        Sumpfhai,
        Drache,
        Molerat,
        Alligator,
        Sumpfgolem,
        Waechter,
        Steinpuma,
        A
    }
}
