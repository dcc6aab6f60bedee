/*
 * Scores how closely a search string appears in a text; lower is closer. An exact substring scores
 * zero. Otherwise the score is the smallest Levenshtein edit distance between the search and any
 * window of the content with the same length. PASSING_GRADE is a threshold constant for that
 * score.
 */
using System;
using System.Linq;

namespace Obsavio.Utilities
{
    internal static class TextMatching
    {
        public const int PASSING_GRADE = 3;

        internal static int Grade(string content, string search)
        {
            // The match is case-sensitive and ordinal, and an empty search always scores zero.
            if (content.Contains(search))
                return 0;

            var searchLength = search.Length;

            var score = int.MaxValue;

            // If the search is longer than the content, the loop never runs and int.MaxValue is
            // returned.
            for (var i = 0; i <= content.Length - searchLength; i++)
            {
                // Example: content "kitten" and search "sitt" give windows "kitt", "itte" and
                // "tten". "kitt" needs one substitution, so the grade is 1.
                var workingScore = LevenshteinDistance(content.Substring(i, searchLength), search);
                if (workingScore < score)
                {
                    score = workingScore;
                }
            }

            return score;
        }

        private static int LevenshteinDistance(string baseString, string searchString)
        {
            // The character arrays are shifted by one so index i lines up with grid row i. Row and
            // column zero hold the cost of building each prefix from nothing.
            char[] baseChars = new char[baseString.Length + 1];
            char[] searchChars = new char[searchString.Length + 1];
            Array.Copy(baseString.ToCharArray(), 0, baseChars, 1, baseString.Length);
            Array.Copy(searchString.ToCharArray(), 0, searchChars, 1, searchString.Length);
            int[,] grid = new int[baseString.Length + 1, searchString.Length + 1];

            for (int i = 1; i < baseChars.Length; i++)
            {
                grid[i, 0] = i;
            }

            for(int i = 1; i < searchChars.Length; i++)
            {
                grid[0, i] = i;
            }

            int cost = 0;
            for(int j = 1; j < searchChars.Length; j++)
            {
                for(int i = 1; i < baseChars.Length; i++)
                {                    
                    if (baseChars[i] == searchChars[j])
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }

                    // Each cell takes the cheapest of a deletion, an insertion, or a substitution;
                    // the substitution is free when the characters match.
                    grid[i,j] = Minimum(grid[i - 1, j] + 1, grid[i, j - 1] + 1, grid[i - 1, j - 1] + cost);
                }
            }

            return grid[baseChars.Length - 1, searchChars.Length - 1];
        }

        private static int Minimum(int a, int b, int c)
        {
            if (a <= b && a <= c)
            {
                return a;
            }

            if (b <= a && b <= c)
            {
                return b;
            }

            if (c <= a && c <= b)
            {
                return c;
            }

            return a;
        }
    }
}
