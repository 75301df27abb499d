/*
 * Holds three static masks: 0x7 sets bits 0 to 2, 0xC sets bits 2 to 3, and 0xFFFF sets the low
 * sixteen bits.
 */
namespace Maintenance
{
    class MantenanceManager
    {
        public static uint MNTFLAGS_OP_UPDATEDFIELDS = 0x7;
        public static uint MNTFLAGS_DC_UPDATEDFIELDS = 0xC;
        public static uint MNTFLAGS_ALLFIELDS = 0xFFFF;
    }
}
