using System.Runtime.InteropServices;

namespace Zxcvbn_clr
{
	/// <summary>
	/// The C estimator's records as Module1 reads them through byte offsets (its Match*, Dict*,
	/// Keyb* and Spatial* constants); pointers are 32-bit, as in the native build the fragment
	/// came from. Module1's native helpers do not bind here: <see cref="Zxcvbnclr.Zxcvbn"/> scores
	/// through the zxcvbn-core package instead.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	internal struct ZxcMatch
	{
		[FieldOffset(0)] public int Begin;
		[FieldOffset(4)] public int Length;
		[FieldOffset(8)] public double Entropy;
		[FieldOffset(24)] public int Type;
		[FieldOffset(28)] public int Next;
	}

	[StructLayout(LayoutKind.Explicit, Size = 44)]
	internal unsafe struct DictMatchInfo_t
	{
		[FieldOffset(0)] public int Rank;
		[FieldOffset(4)] public int Caps;
		[FieldOffset(8)] public int Lower;
		[FieldOffset(12)] public int NumLeet;
		[FieldOffset(16)] public fixed byte Leeted[13];
		[FieldOffset(29)] public fixed byte UnLeet[13];
	}

	[StructLayout(LayoutKind.Explicit, Size = 12)]
	internal struct SpatialMatchInfo_t
	{
		[FieldOffset(0)] public int Keyb;
		[FieldOffset(4)] public int Turns;
		[FieldOffset(8)] public int Shifts;
	}

	[StructLayout(LayoutKind.Explicit, Size = 20)]
	internal struct Keyboard
	{
		[FieldOffset(0)] public int Keys;
		[FieldOffset(4)] public int Shifts;
		[FieldOffset(8)] public int NumKeys;
		[FieldOffset(12)] public int KeySize;
		[FieldOffset(16)] public int NumShift;
	}

	internal partial class Module1
	{
		/// <summary>A new, zeroed match record.</summary>
		internal unsafe static ZxcMatch* AllocMatch()
		{
			ZxcMatch* match = (ZxcMatch*)Module1.AllocateMemory((uint)sizeof(ZxcMatch));
			*match = default;
			return match;
		}

		/// <summary>
		/// Puts a match at the head of the result list; one that runs past MaxLen is freed instead.
		/// </summary>
		internal unsafe static void AddResult(ZxcMatch** Result, ZxcMatch* Match, int MaxLen)
		{
			if (Match->Begin + Match->Length > MaxLen)
			{
				Module1.FreeMemory(Match);
				return;
			}
			Match->Next = (int)*Result;
			*Result = Match;
		}
	}
}
