/*
 * Multi-precision arithmetic for ChunkReader numbers, stored as arrays of 32-bit limbs with the
 * lowest limb at index 0 so that carries move to higher indices. MultiplyByWord and the two
 * multiply-accumulate loops build products one limb at a time with a 64-bit carry.
 * GreatestCommonDivisor uses Euclidean remainders on whole numbers, then finishes with a binary
 * GCD on single words. ModInverse runs the extended Euclidean algorithm, taking each quotient and
 * remainder from DivideWithRemainder and combining coefficients through a Modulus built on the
 * modulus; a one-limb modulus is handed to ModInverseWord.
 */
using System;
using System.ComponentModel;

namespace LicenseCheck
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		internal partial class ChunkReader
		{
			private sealed partial class BigNumberMath
			{
				/// <summary>
				/// Allocates one extra limb for the final carry. The do-while runs at least once,
				/// so value needs at least one limb. Example: limb 0xFFFFFFFF times 2 gives carry
				/// 0x1FFFFFFFE, stored as low limb 0xFFFFFFFE and top limb 1. When the last carry
				/// is 0 the top limb is zero, and Normalize runs afterwards.
				/// </summary>
				public static ChunkReader MultiplyByWord(ChunkReader value, uint multiplier)
				{
					ChunkReader result = new ChunkReader(Sign.Positive, value.length + 1u);
					uint index = 0u;
					ulong carry = 0uL;
					do
					{
						carry += (ulong)value.digits[index] * (ulong)multiplier;
						result.digits[index] = (uint)carry;
						carry >>= 32;
					}
					while (++index < value.length);
					result.digits[index] = (uint)carry;
					result.Normalize();
					return result;
				}

				/// <summary>
				/// Adds left times right into destination by schoolbook rows: row i starts at
				/// destinationOffset + i, so destination needs leftLength + rightLength limbs from
				/// the offset. Zero limbs of left are skipped. The carry cannot overflow 64 bits,
				/// since (2^32-1)^2 plus two 32-bit addends is exactly 2^64-1.
				/// </summary>
				public static void MultiplyAddLimbs(uint[] left, uint leftOffset, uint leftLength, uint[] right, uint rightOffset, uint rightLength, uint[] destination, uint destinationOffset)
				{
					uint leftIndex = leftOffset;
					uint leftEnd = leftIndex + leftLength;
					uint rightStart = rightOffset;
					uint rightEnd = rightStart + rightLength;
					uint rowStart = destinationOffset;
					while (leftIndex < leftEnd)
					{
						if (left[leftIndex] != 0)
						{
							ulong carry = 0uL;
							uint target = rowStart;
							uint rightIndex = rightStart;
							while (rightIndex < rightEnd)
							{
								carry += (ulong)left[leftIndex] * (ulong)right[rightIndex] + destination[target];
								destination[target] = (uint)carry;
								carry >>= 32;
								rightIndex++;
								target++;
							}
							// The leftover carry is stored, not added, into the limb just past
							// this row, which no earlier row has reached.
							if (carry != 0)
							{
								destination[target] = (uint)carry;
							}
						}
						leftIndex++;
						rowStart++;
					}
				}

				/// <summary>
				/// Same row-by-row accumulation, but nothing is written at or beyond
				/// destinationOffset + destinationLength. Product limbs above that bound are
				/// dropped, which keeps only the low destinationLength limbs of the sum.
				/// </summary>
				public static void MultiplyAddLimbsBounded(uint[] left, int leftOffset, int leftLength, uint[] right, int rightOffset, int rightLength, uint[] destination, int destinationOffset, int destinationLength)
				{
					uint leftIndex = (uint)leftOffset;
					uint leftEnd = leftIndex + (uint)leftLength;
					uint rightStart = (uint)rightOffset;
					uint rightEnd = rightStart + (uint)rightLength;
					uint rowStart = (uint)destinationOffset;
					uint destinationEnd = rowStart + (uint)destinationLength;
					while (leftIndex < leftEnd)
					{
						if (left[leftIndex] != 0)
						{
							ulong carry = 0uL;
							uint target = rowStart;
							for (uint rightIndex = rightStart; rightIndex < rightEnd && target < destinationEnd; rightIndex++, target++)
							{
								carry += (ulong)left[leftIndex] * (ulong)right[rightIndex] + destination[target];
								destination[target] = (uint)carry;
								carry >>= 32;
							}
							if (carry != 0 && target < destinationEnd)
							{
								destination[target] = (uint)carry;
							}
						}
						leftIndex++;
						rowStart++;
					}
				}

				/// <summary>
				/// Takes Euclidean remainders while current has more than one limb. If current
				/// reaches zero, last holds the previous divisor, which is the GCD.
				/// </summary>
				public static ChunkReader GreatestCommonDivisor(ChunkReader first, ChunkReader second)
				{
					ChunkReader current = first;
					ChunkReader previous = second;
					ChunkReader last = previous;
					while (current.length > 1)
					{
						last = current;
						current = previous % current;
						previous = last;
					}
					if (current == 0)
					{
						return last;
					}
					// Otherwise reduces to two words and runs a binary GCD, with shift counting
					// shared factors of two. Example: 12 and 18 halve to 6 and 9 (shift 1), then
					// reach 3 and 3, then 0, and 3 << 1 returns 6.
					uint high = current.digits[0];
					uint low = previous % high;
					int shift = 0;
					while (((low | high) & 1u) == 0)
					{
						low >>= 1;
						high >>= 1;
						shift++;
					}
					while (low != 0)
					{
						while ((low & 1u) == 0)
						{
							low >>= 1;
						}
						while ((high & 1u) == 0)
						{
							high >>= 1;
						}
						if (low >= high)
						{
							low = low - high >> 1;
						}
						else
						{
							high = high - low >> 1;
						}
					}
					return (ChunkReader)(high << shift);
				}

				/// <summary>
				/// Extended Euclid on words that tracks coefficient magnitudes only, with signs
				/// alternating between p0 and p1. Returns 0 when value and modulus share a factor.
				/// Example: value 3, modulus 7: p0 = 2, a = 1, returns 7 - 2 = 5, and 3 * 5 = 15 ≡
				/// 1 (mod 7).
				/// </summary>
				public static uint ModInverseWord(ChunkReader value, uint modulus)
				{
					uint a = modulus;
					uint b = value % modulus;
					uint p0 = 0u;
					uint p1 = 1u;
					while (b != 0)
					{
						if (b == 1)
						{
							return p1;
						}
						p0 += a / b * p1;
						a %= b;
						if (a == 0)
						{
							break;
						}
						if (a == 1)
						{
							return modulus - p0;
						}
						p1 += b / a * p0;
						b %= a;
					}
					return 0u;
				}

				/// <summary>
				/// Throws ArithmeticException when the inverse does not exist.
				/// </summary>
				public static ChunkReader ModInverse(ChunkReader value, ChunkReader modulus)
				{
					if (modulus.length == 1)
					{
						return (ChunkReader)ModInverseWord(value, modulus.digits[0]);
					}
					ChunkReader[] coefficients = new ChunkReader[2]
					{
						(ChunkReader)0u,
						(ChunkReader)1u
					};
					ChunkReader[] quotients = new ChunkReader[2];
					ChunkReader[] remainders = new ChunkReader[2]
					{
						(ChunkReader)0u,
						(ChunkReader)0u
					};
					int step = 0;
					ChunkReader dividend = modulus;
					ChunkReader divisor = value;
					Modulus arithmetic = new Modulus(modulus);
					while (divisor != 0)
					{
						// Each coefficient update uses the quotient from two divisions earlier.
						// That lag is why updates start at step 2 and why one more update follows
						// the loop.
						if (step > 1)
						{
							ChunkReader next = arithmetic.Subtract(coefficients[0], coefficients[1] * quotients[0]);
							coefficients[0] = coefficients[1];
							coefficients[1] = next;
						}
						ChunkReader[] division = DivideWithRemainder(dividend, divisor);
						quotients[0] = quotients[1];
						quotients[1] = division[0];
						remainders[0] = remainders[1];
						remainders[1] = division[1];
						dividend = divisor;
						divisor = division[1];
						step++;
					}
					// After the loop, remainders[0] holds the last non-zero remainder, the GCD. If
					// divisor already divides modulus, only one division runs, remainders[0] is
					// still 0, and the method throws.
					if (remainders[0] != 1)
					{
						throw new ArithmeticException(SupportHelpers.ResourceHelpers.GetString(16240));
					}
					return arithmetic.Subtract(coefficients[0], coefficients[1] * quotients[0]);
				}
			}
		}
	}
}
