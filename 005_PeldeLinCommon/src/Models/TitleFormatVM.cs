/*
 * Parses a certificate title, already split into fields, into a read-only metrology record. The
 * prefix of field 0 picks the operation type and the IsCofrac flag. The other fields give serial
 * numbers, channel, date and, when present, compliance, customer reference, coefficients, error
 * and uncertainty. Any failure is logged and leaves MetrologyType Unknown, so callers should check
 * it first.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace PeldeLin.Common.Models
{
	[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
	public class TitleFormatVM
    {

        public TitleFormatVM(string[] titleSplited, string fileLocation)
        {
            MetrologyType = EnumMetrologyType.Unknown;
            IsCofrac = false;
            try
            {
                // EN and VN must be tested before E and V, since EN also starts with E; this order
                // decides whether IsCofrac is set.
                if (titleSplited[0].StartsWith("EN"))
                {
                    if (titleSplited[0].StartsWith("EN••"))
                    {
                        // Replace removes every occurrence of the marker, not only the leading
                        // one.
                        titleSplited[0] = titleSplited[0].Replace("EN••", "");
                    }
                    MetrologyType = EnumMetrologyType.Calibration;
                }
                else if (titleSplited[0].StartsWith("VN"))
                {
                    if (titleSplited[0].StartsWith("VN••"))
                    {
                        titleSplited[0] = titleSplited[0].Replace("VN••", "");
                    }
                    MetrologyType = EnumMetrologyType.Checking;
                }
                else if (titleSplited[0].StartsWith("E"))
                {
                    if (titleSplited[0].StartsWith("E••"))
                    {
                        titleSplited[0] = titleSplited[0].Replace("E••", "");
                    }
                    MetrologyType = EnumMetrologyType.Calibration;
                    IsCofrac = true;
                }
                else if (titleSplited[0].StartsWith("V"))
                {
                    if (titleSplited[0].StartsWith("V••"))
                    {
                        titleSplited[0] = titleSplited[0].Replace("V••", "");
                    }
                    MetrologyType = EnumMetrologyType.Checking;
                    IsCofrac = true;
                }

                if (MetrologyType == EnumMetrologyType.Unknown)
                {
                    Logger.Error("Type de d'opération inconnu pour " + fileLocation);
                    return;
                }
                CertificateNumber = titleSplited[0].Trim();
                SerialNumberDevice = titleSplited[1].Trim();
                SerialNumberProbe = titleSplited[2].Trim();

                // A channel field that is not a valid byte falls back to channel 1.
                if (byte.TryParse(titleSplited[4], out byte channel))
                {
                    Channel = channel;
                }
                else
                {
                    Channel = 1;
                }

                // The date must match dd/MM/yyyy exactly, otherwise ParseExact throws and the
                // catch sets the type to Unknown; the parsed midnight is then moved to noon.
                Date = DateTime.ParseExact(titleSplited[5], "dd/MM/yyyy", CultureInfo.InvariantCulture);
                Date = Date.AddHours(12);
                FileLocation = fileLocation;

                // For checking operations, field 3 equal to 1 means compliant and anything else
                // gives false; for calibration the value stays null.
                if (MetrologyType == EnumMetrologyType.Checking)
                {
                    CheckCompliance = false;
                    if (int.TryParse(titleSplited[3], out int checking))
                    {
                        CheckCompliance = checking == 1;
                    }
                }

                if (titleSplited.Length > 6)
                {
                    RefCustomer = titleSplited[6].Trim();
                }

                // With French formatting, the comma is the decimal separator.
                CultureInfo ci = CultureInfo.CreateSpecificCulture("fr-FR");

                // The coefficients need at least ten fields; fields 7, 8 and 9 fill X2, X1 and X0,
                // and each one stays null if its field does not parse.
                if (titleSplited.Length > 9)
                {
                    if (decimal.TryParse(titleSplited[7], NumberStyles.Any, ci, out decimal coeff2))
                    {
                        CoeffX2 = coeff2;
                    }
                    if (decimal.TryParse(titleSplited[8], NumberStyles.Any, ci, out decimal coeff1))
                    {
                        CoeffX1 = coeff1;
                    }
                    if (decimal.TryParse(titleSplited[9], NumberStyles.Any, ci, out decimal coeff0))
                    {
                        CoeffX0 = coeff0;
                    }
                }

                if (titleSplited.Length > 16 && decimal.TryParse(titleSplited[16], NumberStyles.Any, ci, out decimal error))
                {
                    Error = error;
                }

                if (titleSplited.Length > 17 && decimal.TryParse(titleSplited[17], NumberStyles.Any, ci, out decimal uncertainty))
                {
                    Uncertainty = uncertainty;
                }
            }
            catch (Exception ex)
            {
                // A title with fewer than six fields lands here.
                Logger.Debug(fileLocation + " ->Error in model from title with message: " + ex.Message);
                Logger.Exception(ex);
                MetrologyType = EnumMetrologyType.Unknown;
            }
        }

        public EnumMetrologyType MetrologyType { get; }

        public bool IsCofrac { get; }

        public String CertificateNumber { get; }

        public string SerialNumberDevice { get; }

        public string SerialNumberProbe { get; }

        public bool? CheckCompliance { get; }

        public byte Channel { get; }

        public DateTime Date { get; }

        public string FileLocation { get; }

        public string RefCustomer { get; }

        public decimal? Uncertainty { get; }

        public decimal? Error { get; }

        public decimal? CoeffX2 { get; }

        public decimal? CoeffX1 { get; }

        public decimal? CoeffX0 { get; }
    }
}
