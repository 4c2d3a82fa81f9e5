/*
 * Converts between a single Certificate record and four separate components: adjustage
 * coefficients, calibration error and uncertainty, validity, and correction activation. Reading a
 * Certificate, the components take the error and uncertainty of its worst calibration point.
 * Writing one back, a single component fills the first calibration slot and every other field gets
 * a fixed placeholder. Certificate numbers are translated in both directions, from the
 * sensor_date_rest form to a short number of at most 10 characters and back. The producer,
 * together with whether the number was custom, selects the template byte.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Labguard3Driver.Lg3CommunicationObjects.CertificateTools
{
	public static class CertificateConverter
	{
		#region COMPONENTS
		/// <summary>
		/// Coefficients are copied in full, whatever their length; Error and Uncertainty come from
		/// the calibration point with the largest absolute error plus absolute uncertainty.
		/// </summary>
		public static AdjustageCertificate AdjustageCertificateFromCertificate(Certificate certificate, CertificateProducer producer)
		{
			AdjustageCertificate adjustageCertificate = new AdjustageCertificate()
			{
				Number = certificate.Number,
				Producer = producer,
				Coefficients = new Lg3ExtendedFloat[certificate.Coefficients.Length],
				Date = certificate.Date,
			};
			Array.Copy(certificate.Coefficients, adjustageCertificate.Coefficients, certificate.Coefficients.Length);
			// get worst error, ignore other
			if (certificate.Calibrations == null)
			{
				// Without calibrations, Error and Uncertainty keep the values a new
				// AdjustageCertificate starts with.
				return adjustageCertificate;
			}

			var maxIndex = GetWorstIndexOfCalibration(certificate.Calibrations);
			adjustageCertificate.Error = certificate.Calibrations[maxIndex].Error;
			adjustageCertificate.Uncertainty = certificate.Calibrations[maxIndex].Uncertainty;
			return adjustageCertificate;
		}

		/// <summary>
		/// Same worst-point rule as the adjustage conversion, but no coefficients are carried.
		/// </summary>
		public static CalibrationCertificate CalibrationCertificateFromCertificate(Certificate certificate, CertificateProducer producer)
		{
			CalibrationCertificate calibrationCertificate = new CalibrationCertificate()
			{
				Number = certificate.Number,
				Producer = producer,
				Date = certificate.Date
			};
			if (certificate.Calibrations == null)
			{
				return calibrationCertificate;
			}

			var maxIndex = GetWorstIndexOfCalibration(certificate.Calibrations);
			calibrationCertificate.Error = certificate.Calibrations[maxIndex].Error;
			calibrationCertificate.Uncertainty = certificate.Calibrations[maxIndex].Uncertainty;
			return calibrationCertificate;
		}

		/// <summary>
		/// Builds all four components from the same certificate and producer, so they stay
		/// consistent with each other.
		/// </summary>
		public static NewCertificateComponents Certificate2FromCertificate(Certificate certificate, CertificateProducer producer)
		{
			return new NewCertificateComponents
			{
				AdjustageCertificate = AdjustageCertificateFromCertificate(certificate, producer),
				CalibrationCertificate = CalibrationCertificateFromCertificate(certificate, producer),
				CertificateValidity = CertificateValidityFromCertificate(certificate),
				CorrectionActivation = CorrectionActivationFromCertificate(certificate),
			};
		}

		/// <summary>
		/// Only the first calibration slot is written, so the adjustage error and uncertainty
		/// become the certificate's only measured point. adjustage.Coefficients must hold at least
		/// three entries, or Array.Copy throws.
		/// </summary>
		public static Certificate CertificateFromAdjustage(string sensorId, AdjustageCertificate adjustage, CertificateValidity certificateValidity, CorrectionActivation corrActivation)
		{
			Certificate cert = new Certificate
			{
				Activated = corrActivation.Activation,
			};
			cert.Calibrations[0] = new CalibrationMeasurement()
			{
				Error = adjustage.Error,
				Uncertainty = adjustage.Uncertainty,
			};

			// The V2 number is reduced to its V1 form, and isCustom from that step is needed to
			// pick the Manual template (253 or 254).
			cert.Number = GetLg3CertificateV1NumberFromV2(adjustage.Number, sensorId, out bool isCustom);
			cert.Template = GetTemplateFromProducer(adjustage.Producer, isCustom);

			// The fields below have no source in the components, so they get fixed placeholders:
			// NaN for ambient values and EMT, the 1970-01-01 epoch for the calibration certificate
			// date, KParam 2, and empty strings.
			cert.AmbientHumidity = Lg3Float.NaN;
			cert.AmbientTemperature = Lg3Float.NaN;
			cert.CalibrationCertificateDate = new DateTime(1970, 1, 1);
			cert.CalibrationCertificateNumber = string.Empty;
			cert.CalibrationDesignation = string.Empty;
			cert.CalibrationSerialNumber = string.Empty;
			cert.ClientId = string.Empty;
			cert.ClientInfo = string.Empty;
			cert.Coefficients = new Lg3ExtendedFloat[3];
			cert.Cofrac = false;
			cert.CofracNumber = string.Empty;
			cert.Date = adjustage.Date;
			cert.DateEndDays = certificateValidity.DateEndDays;
			cert.HumidityEMT = Lg3Float.NaN;
			cert.KParam = 2;
			cert.LaboId = string.Empty;
			cert.LaboName = string.Empty;
			cert.TemperatureEMT = Lg3Float.NaN;
			cert.User = string.Empty;
			cert.ValidityPeriod = certificateValidity.ValidityPeriod;

			Array.Copy(adjustage.Coefficients, cert.Coefficients, 3);
			return cert;
		}

		/// <summary>
		/// Unlike the adjustage variant, correction is always activated and no coefficients are
		/// assigned.
		/// </summary>
		public static Certificate CertificateFromCalibration(string sensorId, CalibrationCertificate calibration, CertificateValidity certificateValidity)
		{
			Certificate cert = new Certificate
			{
				Activated = true
			};
			cert.Calibrations[0] = new CalibrationMeasurement()
			{
				Error = calibration.Error,
				Uncertainty = calibration.Uncertainty,
			};

			cert.Number = GetLg3CertificateV1NumberFromV2(calibration.Number, sensorId, out bool isCustom);
			cert.Template = GetTemplateFromProducer(calibration.Producer, isCustom);

			cert.AmbientHumidity = Lg3Float.NaN;
			cert.AmbientTemperature = Lg3Float.NaN;
			cert.CalibrationCertificateDate = new DateTime(1970, 1, 1);
			cert.CalibrationCertificateNumber = string.Empty;
			cert.CalibrationDesignation = string.Empty;
			cert.CalibrationSerialNumber = string.Empty;
			cert.ClientId = string.Empty;
			cert.ClientInfo = string.Empty;
			cert.Cofrac = false;
			cert.CofracNumber = string.Empty;
			cert.Date = calibration.Date;
			cert.DateEndDays = certificateValidity.DateEndDays;
			cert.HumidityEMT = Lg3Float.NaN;
			cert.KParam = 2;
			cert.LaboId = string.Empty;
			cert.LaboName = string.Empty;
			cert.TemperatureEMT = Lg3Float.NaN;
			cert.User = string.Empty;
			cert.ValidityPeriod = certificateValidity.ValidityPeriod;
			return cert;
		}

		/// <summary>
		/// Combines a calibration's error and number with an adjustage's correction coefficients.
		/// </summary>
		public static Certificate CertificateFromCalibrationUsingCorrection(string sensorId, CalibrationCertificate calibration, AdjustageCertificate adjustage, CertificateValidity certificateValidity)
		{
			Certificate cert = new Certificate
			{
				Activated = true,
			};
			cert.Calibrations[0] = new CalibrationMeasurement()
			{
				Error = calibration.Error,
				Uncertainty = calibration.Uncertainty,
			};

			cert.Number = GetLg3CertificateV1NumberFromV2(calibration.Number, sensorId, out bool isCustom);
			cert.Template = GetTemplateFromProducer(calibration.Producer, isCustom);

			cert.AmbientHumidity = Lg3Float.NaN;
			cert.AmbientTemperature = Lg3Float.NaN;
			cert.CalibrationCertificateDate = new DateTime(1970, 1, 1);
			cert.CalibrationCertificateNumber = string.Empty;
			cert.CalibrationDesignation = string.Empty;
			cert.CalibrationSerialNumber = string.Empty;
			cert.ClientId = string.Empty;
			cert.ClientInfo = string.Empty;
			cert.Cofrac = false;
			cert.CofracNumber = string.Empty;
			cert.Date = calibration.Date;
			cert.DateEndDays = certificateValidity.DateEndDays;
			cert.HumidityEMT = Lg3Float.NaN;
			cert.KParam = 2;
			cert.LaboId = string.Empty;
			cert.LaboName = string.Empty;
			cert.TemperatureEMT = Lg3Float.NaN;
			cert.User = string.Empty;
			cert.ValidityPeriod = certificateValidity.ValidityPeriod;

			// Without an adjustage or its coefficients, the Coefficients value from the new
			// Certificate is kept; when they are present, exactly three are copied.
			if (adjustage?.Coefficients == null)
			{
				return cert;
			}
			cert.Coefficients = new Lg3ExtendedFloat[3];
			Array.Copy(adjustage.Coefficients, cert.Coefficients, 3);
			return cert;
		}

		public static CertificateValidity CertificateValidityFromCertificate(Certificate certificate)
		{
			CertificateValidity certificateValidity = new CertificateValidity
			{
				DateEndDays = certificate.DateEndDays,
			};
			// The component stores the period as a byte, so larger values are clamped. Example:
			// 300 becomes 255 and 120 stays 120.
			if (certificate.ValidityPeriod >= 255)
			{
				certificateValidity.ValidityPeriod = 255;
			}
			else
			{
				certificateValidity.ValidityPeriod = (byte)certificate.ValidityPeriod;
			}

			return certificateValidity;
		}

		public static CorrectionActivation CorrectionActivationFromCertificate(Certificate certificate)
		{
			return new CorrectionActivation
			{
				Activation = certificate.Activated,
			};
		}

		#endregion

		#region CERT NUMBER MANAGEMENT

		/// <summary>
		/// The certificate number V1 is limited to 10 characters, and date is not managed.
		/// </summary>
		public static string GetLg3CertificateV1NumberFromV2(string certificateNumberV2, string sensorName, out bool isCustom)
		{
			// Example: for sensor S1, "S1_yyMMdd_CERT-000123456" with a date not in the future
			// becomes "CERT-000123456" (14 characters), and its last 10 characters "-000123456"
			// are returned. Any other number passes through unchanged before that cut.
			var numberTrunk = string.Empty;

			// When not custom, IsCustomNumber returns exactly three parts (sensor, date, rest
			// joined by underscores), so this branch always sees three parts and customNumber
			// holds only the rest.
			isCustom = IsCustomNumber(sensorName, certificateNumberV2, out List<string> number);
			if (!isCustom)
			{
				if (number.Count >= 3)
				{
					var customNumber = new string[number.Count - 2];
					for (var i = 0; i < (number.Count - 2); i++)
					{
						// An empty rest, as in "S1_yyMMdd_", falls back to the whole V2 number.
						if (!string.IsNullOrEmpty(number[i + 2]))
						{
							customNumber[i] = number[i + 2];
						}
						else
						{
							numberTrunk = certificateNumberV2;
							break;
						}
					}
					if (string.IsNullOrEmpty(numberTrunk))
					{
						numberTrunk = String.Join("_", customNumber);
					}
				}
				else
				{
					numberTrunk = certificateNumberV2;
				}
			}
			else
			{
				numberTrunk = certificateNumberV2;
			}

			// The end of the number is kept rather than its start, so trailing serial digits
			// survive the 10-character limit.
			return numberTrunk.Length <= 10 ? numberTrunk : numberTrunk.Substring(numberTrunk.Length - 10);
		}

		/// <summary>
		/// A number is standard (not custom) only with at least three underscore parts, the first
		/// equal to sensorName and the second a valid 6- or 8-digit date that is not in the future.
		/// A null number makes Split throw.
		/// </summary>
		public static bool IsCustomNumber(string sensorName, string certificateNumberV2, out List<string> number)
		{
			var isCustom = true;
			var splitNumber = certificateNumberV2.Split('_').ToList();

			if (splitNumber.Count >= 3 &&
				(sensorName == splitNumber[0]) &&
				HasCertificateDateFormat(splitNumber[1], true))
			{
				isCustom = false;
				number = new List<string>
					{
						splitNumber[0],
						splitNumber[1],
						string.Join("_", splitNumber.GetRange(2, splitNumber.Count - 2).ToArray()),
					};
			}
			else
			{
				number = new List<string>
					{
						certificateNumberV2,
					};
			}

			return isCustom;
		}

		/// <summary>
		/// Same as the overload above, but the date part must be 6 digits and equal the given date
		/// exactly.
		/// </summary>
		public static bool IsCustomNumber(string sensorName, string certificateNumberV2, DateTime date, out List<string> number)
		{
			var isCustom = true;
			var splitNumber = certificateNumberV2.Split('_').ToList();

			if (splitNumber.Count >= 3 &&
				(sensorName == splitNumber[0]) &&
				HasCertificateDateFormat(splitNumber[1], false, date))
			{
				isCustom = false;
				number = new List<string> {
						splitNumber[0],
						splitNumber[1],
						string.Join("_", splitNumber.GetRange(2, splitNumber.Count - 2).ToArray()),
					};
			}
			else
			{
				number = new List<string> {
						certificateNumberV2,
					};
			}

			return isCustom;
		}

		/// <summary>
		/// The check runs with 8-digit dates allowed, so a V1 number already in
		/// sensor_yyyyMMdd_rest form is returned unchanged instead of being prefixed a second time.
		/// </summary>
		public static string GetLg3CertificateV2NumberFromV1(string certificateNumberV1, DateTime certificateDate, string sensorName, byte template)
		{
			// first, check it is a custom or standard number
			var certificateNumber = string.Empty;
			var isCustomNumber = IsCustomNumber(sensorName, certificateNumberV1, out List<string> number);
			if (isCustomNumber)
			{
				// Templates 254 and 255 (manual custom and unknown producers) keep the bare
				// number. Example: sensor S1, number "ABC", template 1 gives "S1_" +
				// certificateDate as yyyyMMdd + "_ABC".
				certificateNumber = template <= 253 ? string.Format("{0}_{1:yyyyMMdd}_{2}", sensorName, certificateDate, certificateNumberV1) : certificateNumberV1;
			}
			else
			{
				certificateNumber = certificateNumberV1;
			}

			return certificateNumber;
		}
		#endregion

		#region PRODUCER MANAGEMENT
		/// <summary>
		/// Manual is the only producer whose template depends on the number: 254 for a custom
		/// number, 253 for a standard one. Any unlisted producer maps to 255.
		/// </summary>
		public static byte GetTemplateFromProducer(CertificateProducer producer, bool certificateNumberIsCustom)
		{
			switch (producer)
			{
				case CertificateProducer.LabMetrology:
					return 1;
				case CertificateProducer.Nobody:
				case CertificateProducer.CalibrationSoftware:
					return 0;
				case CertificateProducer.CalibrationWeb:
					return 250;
				case CertificateProducer.Manual:
					return (byte)(certificateNumberIsCustom ? 254 : 253);
				default:
					return 255;
			}
		}
		#endregion
		#region Utils
		/// <summary>
		/// Scores each point by |error| + |uncertainty| and keeps the first strict maximum. It
		/// returns 0 when no score is above zero; NaN scores never win the comparison.
		/// </summary>
		private static int GetWorstIndexOfCalibration(CalibrationMeasurement[] calibrations)
		{
			float currentWorstPearson = 0.0f;
			int indexOfWorst = 0;
			for (var i = 0; i < calibrations.Length; i++)
			{
				var currentPearson = Math.Abs(calibrations[i].ErrorFloat) + Math.Abs(calibrations[i].UncertaintyFloat);
				if (currentPearson > currentWorstPearson)
				{
					currentWorstPearson = currentPearson;
					indexOfWorst = i;
				}
			}
			return indexOfWorst;
		}

		/// <summary>
		/// Take string is date format (YYYYMMDD | YYMMDD)
		/// </summary>
		private static bool HasCertificateDateFormat(string dateString, bool allow8Digits, DateTime date)
		{
			// With allow8Digits false only length 6 passes; with true, length 6 or 8 passes.
			if (!allow8Digits || (dateString.Length != 6 && dateString.Length != 8))
			{
				if (dateString.Length != 6)
					return false;
			}

			// Year digits come first: "yyMMdd" splits 2/2/2 and "yyyyMMdd" splits 4/2/2.
			var startIndex = dateString.Length == 6 ? 2 : 4;
			var sy = dateString.Substring(0, startIndex);
			var sm = dateString.Substring(startIndex, 2);
			var sd = dateString.Substring(startIndex + 2, 2);

			var validY = int.TryParse(sy, out int iy);
			var validM = int.TryParse(sm, out int im);
			var validD = int.TryParse(sd, out int id);

			if (!validY || !validM || !validD)
			{
				return false;
			}

			// Two-digit years pivot at 70: 71 becomes 1971, but 70 becomes 2070 and 05 becomes
			// 2005.
			if (iy < 100)
			{
				iy = iy > 70 ? iy + 1900 : iy + 2000;
			}

			// Accepted years run from 1971 to 2106. Days up to 31 pass this check even for short
			// months, and those are rejected by the DateTime constructor below.
			if (im <= 0 || im >= 13 || id <= 0 || id >= 32 || iy <= 1970 || iy > 2106)
			{
				return false;
			}

			// The DateTime constructor throws for impossible dates such as 310231, which turns
			// them into false.
			try
			{
				DateTime certificateDate = new DateTime(iy, im, id);
				bool isPossible = date.Year == iy && date.Month == im && date.Day == id;
				return isPossible;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Same parsing as the overload above, but the date only needs to be on or before the
		/// current UTC day.
		/// </summary>
		private static bool HasCertificateDateFormat(string dateString, bool allow8Digits)
		{
			if (!allow8Digits || (dateString.Length != 6 && dateString.Length != 8))
			{
				if (dateString.Length != 6)
					return false;
			}

			var startIndex = dateString.Length == 6 ? 2 : 4;
			var sy = dateString.Substring(0, startIndex);
			var sm = dateString.Substring(startIndex, 2);
			var sd = dateString.Substring(startIndex + 2, 2);

			var validY = int.TryParse(sy, out int iy);
			var validM = int.TryParse(sm, out int im);
			var validD = int.TryParse(sd, out int id);

			if (!validY || !validM || !validD)
			{
				return false;
			}

			if (iy < 100)
			{
				iy = iy > 70 ? iy + 1900 : iy + 2000;
			}

			if (im <= 0 || im >= 13 || id <= 0 || id >= 32 || iy <= 1970 || iy > 2106)
			{
				return false;
			}

			try
			{
				DateTime certificateDate = new DateTime(iy, im, id);
				DateTime today = DateTime.UtcNow;
				bool isLessThanOrEquals = certificateDate <= today.Date;
				return isLessThanOrEquals;
			}
			catch
			{
				return false;
			}
		}
		#endregion
	}

	/// <summary>
	/// Every component starts as a new empty instance, so the properties are non-null unless a
	/// caller sets them to null.
	/// </summary>
	public class NewCertificateComponents
	{
		public AdjustageCertificate AdjustageCertificate { get; set; } = new AdjustageCertificate();
		public CalibrationCertificate CalibrationCertificate { get; set; } = new CalibrationCertificate();
		public CertificateValidity CertificateValidity { get; set; } = new CertificateValidity();
		public CorrectionActivation CorrectionActivation { get; set; } = new CorrectionActivation();
	}
}
