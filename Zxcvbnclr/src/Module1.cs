/*
 * Scores password substrings by reading and writing raw byte records in unmanaged memory: match
 * nodes, dictionary extra info and keyboard tables, all at the fixed byte offsets declared below.
 * Sequence detection builds a match for each run length of three or more and first hands it to
 * AddRepeatMatches, which adds longer matches when the same bytes repeat back to back; both pass
 * nodes to AddResult. DictionaryEntropy and SpatialMatchLength score or measure single matches,
 * with Combinations, FindEntry and CharsetSize as helpers. Entropies are natural logarithms, and
 * nodes form a list linked through the Next field, which ZxcvbnFreeInfo releases.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Zxcvbn_clr
{
	internal partial class Module1
	{
		/// <summary>
		/// Byte offsets into a match node: 32-bit begin and length, a double entropy at 8, a 32-bit
		/// type at 24 and the next-node link at 28. The link is read as a 32-bit value, so the
		/// layout assumes 4-byte pointers.
		/// </summary>
		private const int MatchBegin = 0;
		private const int MatchLength = 4;
		private const int MatchEntropy = 8;
		private const int MatchType = 24;
		private const int MatchNext = 28;
		/// <summary>
		/// Added to a match's type to mark a repeated copy of it; sequence matches use type 7.
		/// </summary>
		private const int RepeatTypeFlag = 32;
		private const int SequenceType = 7;

		/// <summary>
		/// Offsets into dictionary extra info; two byte tables of LeetTableSize entries start at 16
		/// and 29, so the first ends at 28, just before the second.
		/// </summary>
		private const int DictRank = 0;
		private const int DictUpperCount = 4;
		private const int DictLowerCount = 8;
		private const int DictLeetCount = 12;
		private const int DictSubstituted = 16;
		private const int DictUnsubstituted = 29;
		private const int LeetTableSize = 13;

		/// <summary>
		/// Offsets into a keyboard description; the key table and shift map are pointers stored as
		/// 32-bit values, and the rest are counts plus the byte size of one key entry.
		/// </summary>
		private const int KeybKeys = 0;
		private const int KeybShiftMap = 4;
		private const int KeybNumKeys = 8;
		private const int KeybKeySize = 12;
		private const int KeybNumShifts = 16;

		/// <summary>
		/// Offsets in the spatial extra info where SpatialMatchLength writes the turn and shift
		/// counts.
		/// </summary>
		private const int SpatialTurns = 4;
		private const int SpatialShifts = 8;

		/// <summary>
		/// C runtime functions imported from msvcrt with the cdecl convention; callers treat a
		/// nonzero result from the classifiers as a match.
		/// </summary>
		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "tolower", SetLastError = true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int tolower(int c);

		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strncmp", SetLastError = true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int strncmp(sbyte* s1, sbyte* s2, uint n);

		/// <summary>
		/// Implemented in unmanaged code; ZxcvbnFreeInfo calls it once per list node.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void FreeMemory(void* block);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void* AllocateMemory(uint size);

		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isdigit", SetLastError = true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int isdigit(int c);

		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isupper", SetLastError = true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int isupper(int c);

		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "islower", SetLastError = true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int islower(int c);

		[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strchr", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal static extern unsafe sbyte* strchr(sbyte* s, int c);

		/// <summary>
		/// Returns n choose k as a double, or 0 when k exceeds n. Each step multiplies by n,
		/// decrements n and then divides by i, so after step i the value is C(original n, i). For
		/// n=5, k=2: 5, then 20/2=10.
		/// </summary>
		internal static double Combinations(int n, int k)
		{
			if (k > n)
			{
				return 0.0;
			}
			if (k == 0)
			{
				return 1.0;
			}
			double result = 1.0;
			for (int i = 1; i <= k; i++)
			{
				result = n * result;
				n--;
				result /= i;
			}
			return result;
		}

		/// <summary>
		/// Binary search over NumEnts records of SizeEnt bytes, keyed by each record's first byte.
		/// Records must be sorted ascending; returns the matching record or null.
		/// </summary>
		internal unsafe static byte* FindEntry(byte Ch, byte* Ents, uint NumEnts, uint SizeEnt)
		{
			while (NumEnts > 0u)
			{
				byte* entry = Ents + (NumEnts >> 1) * SizeEnt;
				int diff = Ch - *entry;
				if (diff == 0)
				{
					return entry;
				}
				// Going right skips the middle record, which leaves (NumEnts-1)>>1 records, e.g. 5
				// leave 2; going left keeps the NumEnts>>1 records before the middle.
				if (diff > 0)
				{
					Ents = entry + SizeEnt;
					NumEnts -= 1u;
				}
				NumEnts >>= 1;
			}
			return null;
		}

		/// <summary>
		/// Sums the alphabet sizes of the byte classes found in up to Len bytes, stopping at a NUL.
		/// "ab1!" gives 26+10+33=69, and empty input gives 0.
		/// </summary>
		internal unsafe static int CharsetSize(byte* Str, int Len)
		{
			int types = 0;
			for (; Len > 0; Len--)
			{
				int c = *Str;
				Str++;
				if (c == 0)
				{
					break;
				}
				if (Module1.islower(c) != 0)
				{
					types |= 1;
				}
				else if (Module1.isupper(c) != 0)
				{
					types |= 2;
				}
				else if (Module1.isdigit(c) != 0)
				{
					types |= 4;
				}
				else if (c <= 127)
				{
					types |= 8;
				}
				else
				{
					types |= 16;
				}
			}
			int size = 0;
			if ((types & 1) != 0)
			{
				size += 26;
			}
			if ((types & 2) != 0)
			{
				size += 26;
			}
			if ((types & 4) != 0)
			{
				size += 10;
			}
			if ((types & 8) != 0)
			{
				size += 33;
			}
			if ((types & 16) != 0)
			{
				size += 100;
			}
			return size;
		}

		/// <summary>
		/// Match must describe the bytes at Passwd. While the next Length bytes equal the first
		/// Length, adds a node covering that many copies: same begin, type plus RepeatTypeFlag,
		/// entropy plus ln(repeats). For a 3-byte match over "abcabcabc" with MaxLen 9, nodes of
		/// length 6 and 9 are added.
		/// </summary>
		internal unsafe static void AddRepeatMatches(ZxcMatch** Result, ZxcMatch* Match, byte* Passwd, int MaxLen)
		{
			byte* match = (byte*)Match;
			int length = *(int*)(match + MatchLength);
			byte* next = Passwd + length;
			int repeats = 2;
			int total = length * 2;
			// Checked before every comparison, so strncmp never reads past MaxLen bytes from
			// Passwd.
			if (MaxLen < total)
			{
				return;
			}
			while (Module1.strncmp((sbyte*)Passwd, (sbyte*)next, (uint)length) == 0)
			{
				ZxcMatch* repeat = Module1.AllocMatch();
				byte* r = (byte*)repeat;
				*(double*)(r + MatchEntropy) = Math.Log(repeats) + *(double*)(match + MatchEntropy);
				*(int*)(r + MatchType) = *(int*)(match + MatchType) + RepeatTypeFlag;
				*(int*)(r + MatchLength) = total;
				*(int*)(r + MatchBegin) = *(int*)(match + MatchBegin);
				Module1.AddResult(Result, repeat, MaxLen);
				repeats++;
				total += length;
				next += length;
				if (MaxLen < total)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Sets the entropy to ln(rank) plus terms for upper-case letters and leet substitutions.
		/// Pwd must point at the match's first byte, because its first and last letters are tested.
		/// </summary>
		internal unsafe static void DictionaryEntropy(ZxcMatch* m, DictMatchInfo_t* Extra, byte* Pwd)
		{
			byte* match = (byte*)m;
			byte* extra = (byte*)Extra;
			int matchLength = *(int*)(match + MatchLength);
			double entropy = 0.0;

			int upper = *(int*)(extra + DictUpperCount);
			if (upper != 0)
			{
				if (upper == matchLength)
				{
					entropy = Math.Log(2.0);
				}
				else if (upper == 1 && (Module1.isupper(Pwd[0]) != 0 || Module1.isupper(Pwd[matchLength - 1]) != 0))
				{
					entropy = Math.Log(2.0);
				}
				else
				{
					// Mixed case costs the log of the sum of C(upper+lower, k) for k up to the
					// smaller count; upper 2 and lower 4 give 15+6+1=22, so ln 22.
					int lower = *(int*)(extra + DictLowerCount);
					int total = upper + lower;
					for (int k = Math.Min(upper, lower); k >= 0; k--)
					{
						entropy += Module1.Combinations(total, k);
					}
					if (entropy > 0.0)
					{
						entropy = Math.Log(entropy);
					}
				}
			}

			// Counts from all substitution slots are summed before a single logarithm is taken.
			// Substituted 1 and unsubstituted 2 give 3+1=4, so ln 4, and the result is raised to
			// ln 2 if lower.
			int leet = *(int*)(extra + DictLeetCount);
			if (leet != 0)
			{
				double leetEntropy = 0.0;
				for (int i = LeetTableSize - 1; i >= 0; i--)
				{
					int substituted = extra[DictSubstituted + i];
					if (substituted == 0)
					{
						continue;
					}
					int unsubstituted = extra[DictUnsubstituted + i];
					// Unsubstituted counts are capped at the match length minus the leet count,
					// when that difference is not negative.
					int rest = matchLength - leet;
					if (rest >= 0 && unsubstituted > rest)
					{
						unsubstituted = rest;
					}
					int total = substituted + unsubstituted;
					for (int k = Math.Min(substituted, unsubstituted); k >= 0; k--)
					{
						leetEntropy += Module1.Combinations(total, k);
					}
				}
				if (leetEntropy > 0.0)
				{
					leetEntropy = Math.Log(leetEntropy);
				}
				double minimum = Math.Log(2.0);
				if (leetEntropy < minimum)
				{
					leetEntropy = minimum;
				}
				entropy += leetEntropy;
			}
			*(double*)(match + MatchEntropy) = Math.Log(*(int*)(extra + DictRank)) + entropy;
		}

		/// <summary>
		/// Walks while each byte is a neighbour of the previous one on Keyb. Returns the walk
		/// length if it is at least 3 and writes turns and shifts to Extra only then; otherwise
		/// returns 0.
		/// </summary>
		internal unsafe static int SpatialMatchLength(byte* Passwd, int MaxLen, Keyboard* Keyb, SpatialMatchInfo_t* Extra)
		{
			byte* keyboard = (byte*)Keyb;
			int turns = 0;
			int shifts = 0;
			int lastDirection = -1;
			int length = 0;
			byte prev = 0;
			byte curr = *Passwd;
			if (curr == 0)
			{
				return 0;
			}
			while (length < MaxLen)
			{
				int shifted = 0;
				byte c = curr;
				byte* shiftMap = (byte*)*(int*)(keyboard + KeybShiftMap);
				// A shift map entry is two bytes; the second replaces the character for adjacency
				// and counts as a shift, except on the first character.
				if (shiftMap != null)
				{
					byte* shift = Module1.FindEntry(c, shiftMap, (uint)*(int*)(keyboard + KeybNumShifts), 2u);
					if (shift != null)
					{
						c = shift[1];
						shifted = 1;
					}
				}
				if (prev != 0)
				{
					uint keySize = (uint)*(int*)(keyboard + KeybKeySize);
					byte* key = Module1.FindEntry(prev, (byte*)*(int*)(keyboard + KeybKeys), (uint)*(int*)(keyboard + KeybNumKeys), keySize);
					if (key == null)
					{
						break;
					}
					// A key entry is the key byte followed by one neighbour per direction.
					// Scanning down to index 1 finds the direction; reaching 0 means not adjacent,
					// which ends the walk without counting this byte.
					int direction = (int)keySize - 1;
					while (direction > 0 && key[direction] != c)
					{
						direction--;
					}
					if (direction == 0)
					{
						break;
					}
					// lastDirection starts at -1, so the first step always counts as a turn.
					if (direction != lastDirection)
					{
						turns++;
					}
					lastDirection = direction;
					shifts += shifted;
				}
				prev = c;
				Passwd++;
				length++;
				curr = *Passwd;
				if (curr == 0)
				{
					break;
				}
			}
			if (length >= 3)
			{
				*(int*)((byte*)Extra + SpatialTurns) = turns;
				*(int*)((byte*)Extra + SpatialShifts) = shifts;
				return length;
			}
			return 0;
		}

		/// <summary>
		/// Finds a letter or digit run at Start with a constant step of 1 to 5 in either direction.
		/// It then adds a sequence match for each length from the run length down to 3, each after
		/// its repeat matches.
		/// </summary>
		internal unsafe static void AddSequenceMatches(ZxcMatch** Result, byte* Passwd, int Start, int MaxLen)
		{
			Passwd += Start;
			byte* sequenceStart = Passwd;
			byte first = *Passwd;
			int delta = Passwd[1] - first;
			int low;
			int high;
			bool isDigits = false;
			if (Module1.islower(first) != 0)
			{
				low = 'a';
				high = 'z';
			}
			else if (Module1.isupper(first) != 0)
			{
				low = 'A';
				high = 'Z';
			}
			else if (Module1.isdigit(first) != 0)
			{
				low = '0';
				high = '9';
				// Treats a leading '0' as following '9', so the step is measured from '9'+1.
				if (first == '0' && Module1.isdigit(Passwd[1]) != 0 && delta > 5)
				{
					delta = Passwd[1] - ('9' + 1);
				}
				isDigits = true;
			}
			else
			{
				return;
			}

			if (delta == 0 || delta < -5 || delta > 5)
			{
				return;
			}

			int length = 1;
			while (true)
			{
				byte curr = *Passwd;
				byte next = (byte)(curr + delta);
				if (isDigits)
				{
					// a digit run may wrap once between '9' and '0'
					if ((delta > 0 && next == '9' + 1 && Passwd[1] == '0') ||
						(delta < 0 && curr == '0' && Passwd[1] == '9' + 1 + delta))
					{
						length++;
						break;
					}
				}
				if (next > high || next < low || Passwd[1] != next)
				{
					break;
				}
				length++;
				Passwd++;
				if (length >= MaxLen)
				{
					break;
				}
			}

			if (length < 3)
			{
				return;
			}

			double entropy;
			// Runs starting at a, A, z, Z, 0, 1 or 9 cost ln 2; others cost the log of their
			// alphabet, and descending runs add ln 2. "abcd" yields length 4 with ln 8 and length
			// 3 with ln 6.
			switch ((int)first)
			{
			case 'a':
			case 'A':
			case 'z':
			case 'Z':
			case '0':
			case '1':
			case '9':
				entropy = Math.Log(2.0);
				break;
			default:
				if (isDigits)
				{
					entropy = Math.Log(10.0);
				}
				else if (Module1.isupper(first) != 0)
				{
					entropy = Math.Log(52.0);
				}
				else
				{
					entropy = Math.Log(26.0);
				}
				break;
			}
			if (delta < 0)
			{
				entropy += Math.Log(2.0);
			}

			for (int len = length; len >= 3; len--)
			{
				ZxcMatch* match = Module1.AllocMatch();
				byte* m = (byte*)match;
				*(int*)(m + MatchType) = SequenceType;
				*(int*)(m + MatchBegin) = Start;
				*(int*)(m + MatchLength) = len;
				*(double*)(m + MatchEntropy) = Math.Log(len) + entropy;
				Module1.AddRepeatMatches(Result, match, sequenceStart, MaxLen);
				Module1.AddResult(Result, match, MaxLen);
			}
		}

		/// <summary>
		/// Frees each node of a match list, reading the Next link before freeing the node that
		/// holds it; a null list does nothing.
		/// </summary>
		internal unsafe static void ZxcvbnFreeInfo(ZxcMatch* Info)
		{
			while (Info != null)
			{
				ZxcMatch* next = (ZxcMatch*)*(int*)((byte*)Info + MatchNext);
				Module1.FreeMemory(Info);
				Info = next;
			}
		}
	}
}
