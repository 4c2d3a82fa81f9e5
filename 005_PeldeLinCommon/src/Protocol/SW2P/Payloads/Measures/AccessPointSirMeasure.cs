/*
 * Pairs a date with a 16-bit measure and registers them in that order. The parameterless
 * constructor creates empty fields so that a list reader can fill them.
 */
using System;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
    public class AccessPointSirMeasure : AbstractBin
    {
		public BinDateTime Date { get; set; }
		public BinInt16 Measure { get; set; }

		public AccessPointSirMeasure(DateTime date, short measure)
        {
			Date = new BinDateTime(date);
			Measure = new BinInt16(measure);

			Register(Date, Measure);
		}

		public AccessPointSirMeasure()
		{
			Date = new BinDateTime();
			Measure = new BinInt16();

			Register(Date, Measure);
		}
	}
}
