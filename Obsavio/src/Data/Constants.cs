/*
 * Keyboard emulation timings in milliseconds: one amount per letter, plus one extra amount.
 */
namespace Obsavio.Data
{
    internal static class Constants
    {
        public const int KEYBOARD_EMU_MS_PER_LETTER = 35;
        public const int KEYBOARD_EMU_MS_EXTRA = 550;
    }
}
