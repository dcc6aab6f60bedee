/*
 * Builds random passwords from a fixed alphabet, optionally extended with symbols, using a
 * cryptographic random source, and scores passwords through Zxcvbn. GenPassword picks a random
 * character and drops it into a randomly chosen still-empty slot of the buffer through
 * FillAvailable, with NextInt supplying both random values. ScorePassword returns 0 for anything
 * shorter than five characters and otherwise returns the Zxcvbn result.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Obsavio.UI.PasswordManager
{
    internal class PasswordGenerator
    {
        private static RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        private static readonly int minPasswordLength = 5;
        private static readonly Zxcvbnclr.Zxcvbn zx = new Zxcvbnclr.Zxcvbn();

        internal static string GenPassword(int length, bool useSymbols)
        {
            var passwordBuffer = new char[length];
            var charsLeftToAdd = length;
            List<char> symbols = new List<char>();
            List<char> normals = new List<char>();

            string chars = "!@#$%^&*()-=_+[]{}\\<>/?~";
            for(int x = 0; x < chars.Length; x++) {
                symbols.Add(chars[x]);
            }

            chars = "abcdefghijkopqrstuxyzACDEFGHJKLMNPQRSTUXYZ12345679";
            for (int x = 0; x < chars.Length; x++)
            {
                normals.Add(chars[x]);
            }

            if (useSymbols)
            {
                normals.AddRange(symbols);
            }

            while (charsLeftToAdd > 0)
            {
                // The post-decrement passes the current count of empty slots, so the slot index
                // stays below that count; with length 3 the slot bounds are 3, 2 and then 1. A
                // length of 0 skips the loop and returns an empty string.
                FillAvailable(NextInt(charsLeftToAdd--), passwordBuffer, normals[NextInt(normals.Count)]);
            }

            return new string(passwordBuffer);
        }

        internal static double ScorePassword(string password)
        {
            if (password.Length < minPasswordLength)
            {
                return 0d;
            }

            return zx.ZxcvbnClrMatch(password);
        }

        // This function will place "toAdd" at the empty array slot (specified by index),
        // counting only slots that are still unset.
        private static void FillAvailable(int index, char[] buffer, char toAdd)
        {
            int curIndex = -1;
            // Empty slots are the ones still '\0', which no alphabet character is. For example,
            // with buffer [a,0,b,0] and index 1, the scan passes slot 1 (index becomes 0) and
            // stops at slot 3 (index becomes -1), which is then written.
            while (index >= 0)
            {
                if (buffer[++curIndex] == 0)
                {
                    index--;
                }
            }

            buffer[curIndex] = toAdd;
        }

        // Generate a secure random integer in range [0, n), which makes it
        // perfect for the upper bound of an array
        private static int NextInt(int n)
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            uint intValue = BitConverter.ToUInt32(bytes, 0);

            return (int)(intValue % n);
        }
    }
}
