/*
 * Converts raw readings to measured values and back, using either a quadratic calibration (B2, B1,
 * B0 with error and uncertainty) or an older piecewise-linear table of slopes, offsets and
 * changing points. A table comes from a stored byte buffer, from an adjustage or Labguard
 * certificate, or from explicit coefficients. The certificate paths fall back to the identity
 * mapping when data is missing. GetBytes and InitFromBytes share one 48-byte layout whose first
 * two bytes pick the format. ConvertValue and ReverseValue dispatch on IsNewFormatForX2, which is
 * set when the table is created.
 */
using PeldeLin.Common.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Common.Models
{
	public class GaugingTable
	{
		/// <summary>
		/// Selects the coefficients that ConvertValue, ReverseValue and GetBytes use: true means
		/// the quadratic B2/B1/B0, false means the piecewise-linear arrays.
		/// </summary>
		public bool IsNewFormatForX2 { get; set; }
		#region Champs utiles uniquement pour la première version du jaugeage du RI
		/// <summary>
		/// Slope A and offset B of each linear segment. Both arrays have one more entry than
		/// OldVersionChangingPoints, which holds the raw-value boundaries that ConvertValueX1 scans
		/// from the first one on.
		/// </summary>
		public decimal[] OldVersionCoeffsA { get; set; }
		public decimal[] OldVersionCoeffsB { get; set; }
		public decimal[] OldVersionChangingPoints { get; set; }
		#endregion
		#region Champs utiles uniquement pour les jaugeages en X2
        public decimal Error { get; set; }
        public decimal Uncertainty { get; set; }
        public decimal B2 { get; set; }
		public decimal B1 { get; set; }
		public decimal B0 { get; set; }
		#endregion

		/// <summary>
		/// Private, so instances come only from the static Init methods.
		/// </summary>
		private GaugingTable()
		{ }


		public static GaugingTable InitFromBytes(byte[] bytes)
		{
			// Fewer than two bytes cannot hold the format marker, so null is returned instead of a
			// table.
			if (bytes == null || bytes.Length < 2) return null;
			GaugingTable gaugingTable = new GaugingTable();
			// Bytes 0 and 1 both equal to 1 mark the quadratic layout. Any other pair is read as
			// the segment layout, where byte 0 is the segment count.
			gaugingTable.IsNewFormatForX2 = bytes[0] == 1 && bytes[1] == 1;
			if (gaugingTable.IsNewFormatForX2) gaugingTable.ReadTableX2(bytes);
			else gaugingTable.ReadTableX1(bytes);

			return gaugingTable;
		}

		public static GaugingTable InitFromBinLbgAdjustageCertificate(byte[] certificate2Resp)
		{
			// Assigned to B1 when the certificate has an offset but no slope, so the result is x +
			// B0 instead of the constant B0.
			int VALUE_ZERO_FOR_COEFF1 = 1;

			// No certificate gives the identity table: B1 = 1 and everything else zero, so
			// ConvertValue returns the raw value unchanged.
			if (certificate2Resp == null) return new GaugingTable() { IsNewFormatForX2 = true, B2 = Decimal.Zero, B1 = Decimal.One, B0 = Decimal.Zero, Error = Decimal.Zero, Uncertainty = Decimal.Zero };
			BinLbgAdjustageCertificate adjustageCert = new BinLbgAdjustageCertificate(certificate2Resp);
			decimal? coefficient2 = adjustageCert.Coefficient2.DecimalValueNullable;
			decimal? coefficient1 = adjustageCert.Coefficient1.DecimalValueNullable;
			decimal? coefficient0 = adjustageCert.Coefficient0.DecimalValueNullable;
			if (coefficient0 != null && coefficient1 == null) coefficient1 = VALUE_ZERO_FOR_COEFF1;
			decimal? error = adjustageCert.Error.DecimalValueNullable;
            decimal? uncertainty = adjustageCert.Uncertainty.DecimalValueNullable;
            GaugingTable gaugingTable = new GaugingTable() { IsNewFormatForX2 = true, B2 = coefficient2.GetValueOrDefault(), B1 = coefficient1.GetValueOrDefault(), B0 = coefficient0.GetValueOrDefault(), Error = error.GetValueOrDefault(), Uncertainty = uncertainty.GetValueOrDefault() };
            // If all three coefficients are zero, every reading would map to 0, so the slope is
            // forced to 1 to fall back to the identity.
            if (gaugingTable.B2 == Decimal.Zero && gaugingTable.B1 == Decimal.Zero && gaugingTable.B0 == Decimal.Zero) gaugingTable.B1 = Decimal.One;
            return gaugingTable;
		}

		public static GaugingTable InitFromLabguard(byte[] certificate2Resp)
		{
			// il peut y avoir les 2 certificats d'ajustage et jaugeage dans la trame 

			LabguardEventCertificate2 labguardCertificate2 = new LabguardEventCertificate2(certificate2Resp);
			// An adjustage dated in year 2000 or later takes precedence over the calibration.
			// Missing coefficients default to zero, except that a missing slope becomes 1 when an
			// offset is present.
			if (labguardCertificate2.Adjustage != null && labguardCertificate2.Adjustage.Date != null && labguardCertificate2.Adjustage.Date.DateTime.Year >= 2000)
			{
				decimal? coefficient2 = labguardCertificate2.Adjustage.Coefficient2.DecimalValueNullable;
				decimal? coefficient1 = labguardCertificate2.Adjustage.Coefficient1.DecimalValueNullable;
				decimal? coefficient0 = labguardCertificate2.Adjustage.Coefficient0.DecimalValueNullable;
				decimal? error = labguardCertificate2.Adjustage.Error.DecimalValueNullable;
				decimal? uncertainty = labguardCertificate2.Adjustage.Uncertainty.DecimalValueNullable;
				
				GaugingTable gaugingTable = new GaugingTable 
				    { 
					    IsNewFormatForX2 = true, 
					    B2 = coefficient2 ?? Decimal.Zero,
					    B1 = coefficient1 ?? (coefficient0 != null ? Decimal.One : Decimal.Zero),
					    B0 = coefficient0 ?? Decimal.Zero,
					    Error = error ?? Decimal.Zero,
					    Uncertainty = uncertainty ?? Decimal.Zero
				    };
				if (gaugingTable.B2 == Decimal.Zero 
				    && gaugingTable.B1 == Decimal.Zero 
				    && gaugingTable.B0 == Decimal.Zero) gaugingTable.B1 = Decimal.One;
				return gaugingTable;
			}

			// A calibration carries only error and uncertainty, so the coefficients stay at the
			// identity.
			if (labguardCertificate2.Calibration != null && labguardCertificate2.Calibration.Date != null
			   && labguardCertificate2.Calibration.Date.DateTime.Year >= 2000)
			{
				decimal? error = labguardCertificate2.Calibration.Error.DecimalValueNullable;
				decimal? uncertainty = labguardCertificate2.Calibration.Uncertainty.DecimalValueNullable;

				return new GaugingTable 
					{ 
						IsNewFormatForX2 = true, 
						B2 = Decimal.Zero, 
					    B1 = Decimal.One, 
					    B0 = Decimal.Zero,
					    Error = error ?? Decimal.Zero,
					    Uncertainty = uncertainty ?? Decimal.Zero
					};
			}

			// Neither certificate is dated from 2000 on, so the result is the identity table with
			// zero error and zero uncertainty.
			return new GaugingTable
			{
				IsNewFormatForX2 = true,
				B2 = Decimal.Zero,
				B1 = Decimal.One,
				B0 = Decimal.Zero,
				Error = Decimal.Zero,
				Uncertainty = Decimal.Zero
			};
			
		}

		public static GaugingTable InitForX2(decimal coeffX2, decimal coeffX1, decimal coeffX0, decimal error, decimal uncertainty)
		{
			return new GaugingTable { IsNewFormatForX2 = true, B2 = coeffX2, B1 = coeffX1, B0 = coeffX0, Error = error, Uncertainty = uncertainty };
		}

		/// <summary>
		/// One segment with no changing points, so ConvertValueX1 takes its direct branch and
		/// returns coeffA * raw + coeffB.
		/// </summary>
		public static GaugingTable InitForX1_OneSlope(decimal coeffA, decimal coeffB)
		{
			GaugingTable gt = new GaugingTable();
			gt.IsNewFormatForX2 = false;
			gt.OldVersionCoeffsA = new decimal[] { coeffA };
			gt.OldVersionCoeffsB = new decimal[] { coeffB };
			gt.OldVersionChangingPoints = new decimal[] { };
			return gt;
		}

		/// <summary>
		/// Equals 16777216: quadratic coefficients are stored as fixed point with 24 fractional
		/// bits.
		/// </summary>
		private static readonly decimal COEFF_2_POW_24 = Convert.ToDecimal(Math.Pow(2d, 24));

		/// <summary>
		/// Writes a fixed 48-byte buffer that InitFromBytes reads back; unused bytes stay zero.
		/// Returns null when the segment arrays are missing or their lengths disagree: A and B must
		/// be equal in length and one longer than the changing points.
		/// </summary>
		public byte[] GetBytes()
		{
			byte[] bytes = new byte[48];
			if (IsNewFormatForX2)
			{
				bytes[0] = (byte)1;											// premier bit de format pour X2
				bytes[1] = (byte)1;     // deuxieme bit de format pour X2
				
				// les bits inutilises                      
				bytes[2] = (byte)255;
				// Bytes 0 and 2 to 11 equal what the segment branch writes for one segment with A
				// = 1 (4096) and B = 0: count 1, 255, 255, the slope, a zero offset in bytes 5 to
				// 8, then 12, 127 and 255. Only byte 1 differs (1 instead of 255).
				ByteUtils.writeInt16(bytes, 3, 4096);
				bytes[9] = (byte)12;
				bytes[10] = (byte)127;
				bytes[11] = (byte)255;
				// Five 4-byte values at offsets 12, 16, 20, 24 and 28, which ReadTableX2 reads
				// back at the same offsets.
				WriteCoeffForNewFormat(bytes, 12, B0);
				WriteCoeffForNewFormat(bytes, 16, B1);
				WriteCoeffForNewFormat(bytes, 20, B2);
				WriteCoeffForNewFormat(bytes, 24, Error);
				WriteCoeffForNewFormat(bytes, 28, Uncertainty);
			}
			else
			{
				if (OldVersionChangingPoints == null || OldVersionCoeffsA == null || OldVersionCoeffsB == null
				    || OldVersionCoeffsA.Length != OldVersionCoeffsB.Length || OldVersionCoeffsA.Length != OldVersionChangingPoints.Length+1)
				{ return null; }
				// From byte 3 the layout is: count slopes as Int16 × 4096, count offsets as Int32
				// × 409600, one byte 12 per segment, count − 1 changing points as Int16 × 100,
				// then 127 and 255. With 4 segments the 127 lands at byte 37. Slopes must stay
				// under about 8 in magnitude and changing points within ±327.67, or
				// Convert.ToInt16 throws OverflowException.
				bytes[0] = (byte)(OldVersionChangingPoints.Length + 1);
				bytes[1] = (byte)255;
				bytes[2] = (byte)255;
				int k = 3;
				for(int i = 0; i < OldVersionCoeffsA.Length; i++)
				{ ByteUtils.writeInt16R(bytes, ref k, Convert.ToInt16(OldVersionCoeffsA[i] * 4096)); }
				for (int i = 0; i < OldVersionCoeffsB.Length; i++)
				{ ByteUtils.writeInt32R(bytes, ref k, Convert.ToInt32(OldVersionCoeffsB[i] * 409600)); }
				for (int i = 0; i < OldVersionCoeffsB.Length; i++)
				{ ByteUtils.writeByteR(bytes, ref k, 12); }
				for (int i = 0; i < OldVersionChangingPoints.Length; i++)
				{ ByteUtils.writeInt16R(bytes, ref k, Convert.ToInt16(OldVersionChangingPoints[i] * 100)); }
				bytes[k] = (byte)127;
				bytes[k+1] = (byte)255;
			}

			return bytes;
		}

		/// <summary>
		/// Sign-magnitude fixed point: the magnitude × 2^24 fills the low 31 bits and bit 31
		/// carries the sign. For example, 1.5 gives 25165824 (0x01800000) and −1.5 gives
		/// 0x81800000. Magnitudes of 128 or more overflow Int32 and Convert.ToInt32 throws; the
		/// product is rounded to the nearest integer.
		/// </summary>
		private void WriteCoeffForNewFormat(byte[] bytes, int index, decimal value)
		{
			if (value >= Decimal.Zero)
			{ ByteUtils.writeInt32(bytes, index, Convert.ToInt32(value * COEFF_2_POW_24)); }
			else
			{ ByteUtils.writeInt32(bytes, index, (int)(Convert.ToInt32(-value * COEFF_2_POW_24) | 0x80000000)); }
		}
		private decimal ReadCoeffForNewFormat(byte[] bytes, int index)
		{
			// Treats the byte at index as the one holding bit 31. When that bit is set, the low 31
			// bits give the magnitude and the result is negated, mirroring WriteCoeffForNewFormat.
			if ((bytes[index] & 128) == 128) //0x80
			{ return -(decimal)((ByteUtils.readUInt32(bytes, index) & 2147483647u) / COEFF_2_POW_24); } //0x7FFFFFFF
			
			return (decimal)ByteUtils.readInt32(bytes, index) / COEFF_2_POW_24;
		}

		private void ReadTableX1(byte[] bytes)
		{
			// Byte 0 is the segment count. A count of 0 or above 4 falls back to a single identity
			// segment (A = 1, B = 0).
			byte count = bytes[0];
			if (count == 0 || count > 4)
			{
				OldVersionCoeffsA = new decimal[] { 1 };
				OldVersionCoeffsB = new decimal[] { 0 };
				OldVersionChangingPoints = new decimal[] { };
			}
			else
			{
				OldVersionCoeffsA = new decimal[count];
				OldVersionCoeffsB = new decimal[count];
				OldVersionChangingPoints = new decimal[count - 1];
				for (int i = 0; i < count; i++)
				{
					// Offsets follow the GetBytes layout: slopes from byte 3, offsets from 3 +
					// 2·count, and changing points from 3 + 7·count, after the per-segment bytes.
					// Dividing by 4096.0, 409600.0 and 100.0 undoes the write scaling; for
					// example, a stored slope of 6144 reads as 1.5.
					Int16 valueA = ByteUtils.readInt16(bytes, 3 + i * 2);
					int valueB = ByteUtils.readInt32(bytes, 3 + i * 4 + 2 * count);
					if (valueB > 16777215) valueB = (int)(valueB | 0xF0000000);
					OldVersionCoeffsA[i] = (decimal)valueA / new decimal(40960, 0, 0, false, 1);
					OldVersionCoeffsB[i] = (decimal)valueB / new decimal(4096000, 0, 0, false, 1);
					if (i < OldVersionChangingPoints.Length)
					{
						decimal value = (decimal)ByteUtils.readInt16(bytes, 3 + i * 2 + 7 * count) / new decimal(1000, 0, 0, false, 1);
						OldVersionChangingPoints[i] = value;
					}
				}
			}
		}

		private void ReadTableX2(byte[] bytes)
		{
			// Reads bytes 12 to 31, so the buffer must hold at least 32 bytes.
			B0 = Convert.ToDecimal(ReadCoeffForNewFormat(bytes, 12));
			B1 = Convert.ToDecimal(ReadCoeffForNewFormat(bytes, 16));
			B2 = Convert.ToDecimal(ReadCoeffForNewFormat(bytes, 20));
			Error = Convert.ToDecimal(ReadCoeffForNewFormat(bytes, 24));
			Uncertainty = Convert.ToDecimal(ReadCoeffForNewFormat(bytes, 28));
		}


		public decimal ConvertValue(decimal rawValue)
		{ return IsNewFormatForX2 ? ConvertValueX2(rawValue) : ConvertValueX1(rawValue); }

		/// <summary>
		/// The segment index is the number of leading changing points that the raw value strictly
		/// exceeds. With points [10, 20], raw 15 uses segment 1 and raw 10 uses segment 0. Any
		/// exception, such as from null arrays, is logged and the raw value is returned unchanged.
		/// </summary>
		public decimal ConvertValueX1(decimal rawValue)
		{
			try
			{
				if (OldVersionChangingPoints.Length == 0)
				{ return OldVersionCoeffsA[0] * rawValue + OldVersionCoeffsB[0]; }

				int index = 0;
				while (index < OldVersionChangingPoints.Length && rawValue > OldVersionChangingPoints[index])
				{ index++; }
				
                return OldVersionCoeffsA[index] * rawValue + OldVersionCoeffsB[index];
            }
			catch(Exception ex)
			{
				Logger.Error("Impossible de convertir la mesure brute");
				Logger.Exception(ex);
				return rawValue;
			}
		}
		/// <summary>
		/// Evaluates B2·x² + B1·x + B0; for example, B2 = 0.001, B1 = 1 and B0 = 0.5 map raw 100 to
		/// 110.5.
		/// </summary>
		public decimal ConvertValueX2(decimal rawValue)
		{ return (this.B2 * rawValue * rawValue + this.B1 * rawValue + this.B0); }

		public decimal ReverseValue(decimal value)
		{ return IsNewFormatForX2 ? ReverseValueX2(value) : ReverseValueX1(value); }

		/// <summary>
		/// Inverts A·x + B for the segment chosen by comparing the given value against the changing
		/// points. A zero slope throws DivideByZeroException, which is caught and logged, and the
		/// input is returned.
		/// </summary>
		public decimal ReverseValueX1(decimal value)
		{
			try
			{
				if (OldVersionChangingPoints.Length == 0) { return (value - OldVersionCoeffsB[0]) / OldVersionCoeffsA[0]; }
				int index = 0;
				while (index < OldVersionChangingPoints.Length && value > OldVersionChangingPoints[index]) { index++; }
				return (value - OldVersionCoeffsB[index]) / OldVersionCoeffsA[index];
			}
			catch(Exception ex)
			{
				Logger.Error("Impossible de convertir la mesure brute");
				Logger.Exception(ex);
				return value;
			}
		}
		/// <summary>
		/// Solves B2·x² + B1·x + B0 = value for x. A negative discriminant returns the input
		/// unchanged. With two roots, the one nearer the input wins: B2 = 1, B1 = B0 = 0 and value
		/// 4 give roots −2 and 2, so 2 is returned. The square root is taken in double, so
		/// precision is lower than decimal.
		/// </summary>
		public decimal ReverseValueX2(decimal value)
		{
			if (this.B2 == Decimal.Zero) { return (value - this.B0) / this.B1; } //pour eviter d'avoir des nombres imaginaires
			decimal delta = (this.B1) * (this.B1) - new decimal(4) * (this.B2) * (this.B0 - value);
			if (delta < Decimal.Zero) { return value; }
			else if (delta == Decimal.Zero) { return -this.B1 / (new decimal(2) * this.B2); }
			decimal sq = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(delta)));
			decimal solution1 = (-this.B1 - sq) / (new decimal(2) * this.B2);
			decimal solution2 = (-this.B1 + sq) / (new decimal(2) * this.B2);
			return Math.Abs(solution1 - value) < Math.Abs(solution2 - value) ? solution1 : solution2;
		}
	}
}
