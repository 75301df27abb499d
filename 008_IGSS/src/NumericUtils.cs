/*
 * Extension methods that split and rebuild the 16-bit halves of a 32-bit value, unpack a mouse
 * position packed into a message parameter, and test parity. The IntPtr overloads go through an
 * int cast, so the value must fit in a signed 32-bit int; in a 64-bit process the explicit
 * IntPtr-to-int conversion throws OverflowException otherwise.
 */
using System;

namespace IGSS
{
    public static class NumericUtils
    {
        // low is lowest order; high is highest order
        public static ushort getLowWord(this uint number)
        {
            return (ushort)(number & 0xFFFF);
        }
        public static uint setLowWord(this uint number, ushort newValue)
        {
            // Keeps the high half and adds the new low half; the two halves don't overlap, so the
            // addition acts as a bitwise OR, e.g. 0x12345678 with 0xABCD gives 0x1234ABCD.
            return ((number & 0xFFFF0000) + newValue);
        }
        public static ushort getHighWord(this uint number)
        {
            return (ushort)((number & 0xFFFF0000) >> 16);
        }
        public static uint setHighWord(this uint number, ushort newValue)
        {
            // Same idea for the high half: 0x12345678 with 0xABCD gives 0xABCD5678.
            return ((number & 0x0000FFFF) + (uint)(newValue << 16));
        }

        public static ushort getLowWord(this IntPtr number)
        {
            return getLowWord((uint)(int)number);
        }
        public static IntPtr setLowWord(this IntPtr number, ushort newValue)
        {
            // The uint result is widened through long, so the returned pointer value is never
            // negative.
            return (IntPtr)(long)setLowWord((uint)(int)number, newValue);
        }
        public static ushort getHighWord(this IntPtr number)
        {
            return getHighWord((uint)(int)number);
        }
        public static IntPtr setHighWord(this IntPtr number, ushort newValue)
        {
            return (IntPtr)(long)setHighWord((uint)(int)number, newValue);
        }

        public static System.Windows.Point getMousePoint(this uint number)
        {
            // The low word becomes X and the high word becomes Y; the short casts keep negative
            // coordinates negative.
            return new System.Windows.Point((short)getLowWord(number), (short)getHighWord(number));
        }
        public static System.Windows.Point getMousePoint(this IntPtr number)
        {
            return getMousePoint((uint)(int)number);
        }

        public static bool isEven(this int number)
        {
            return (number & 1) == 0;
        }
        public static bool isEven(this short number)
        {
            return (number & 1) == 0;
        }
        public static bool isEven(this uint number)
        {
            return (number & 1) == 0;
        }
        public static bool isEven(this ushort number)
        {
            return (number & 1) == 0;
        }

        public static bool isOdd(this int number)
        {
            // Also right for negative numbers in two's complement: -3 & 1 is 1, so -3 counts as
            // odd.
            return (number & 1) == 1;
        }
        public static bool isOdd(this short number)
        {
            return (number & 1) == 1;
        }
        public static bool isOdd(this uint number)
        {
            return (number & 1) == 1;
        }
        public static bool isOdd(this ushort number)
        {
            return (number & 1) == 1;
        }
    }
}
