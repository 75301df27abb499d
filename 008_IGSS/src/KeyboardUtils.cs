/*
 * Tests keys against Control.ModifierKeys, which reports only the Shift, Control and Alt state, by
 * masking each key's bits; a key counts as pressed only when all of its bits are set.
 */
using System.Windows.Forms;

namespace IGSS {
    /// <summary>
    /// Utility methods for keyboards.
    /// </summary>
    public static class KeyboardUtils {
        public static bool isKeyPressed(Keys key) {
            return (Control.ModifierKeys & key) == key;
        }
        /// <summary>
        /// With no arguments this returns true.
        /// </summary>
        public static bool areAllKeysPressed(params Keys[] keys) {
            foreach (Keys key in keys) {
                if ((Control.ModifierKeys & key) != key) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// With no arguments this returns false.
        /// </summary>
        public static bool isAnyKeyPressed(params Keys[] keys) {
            foreach (Keys key in keys) {
                if ((Control.ModifierKeys & key) == key) {
                    return true;
                }
            }
            return false;
        }
    }
}
