/*
 * Holds two public static ushort event codes for upgrader boarding status.
 */
namespace SetUp.Utils
{
    public class PAAFEvents
    {
        public PAAFEvents() { }

        // PAAFSpecific
        public static ushort PAAFUpgraderBoarded = 35;
        public static ushort PAAFUpgraderNotBoarded = 36;
    }
}
