/*
 * Holds an uncertainty calculation result: computed and given values, law, function, quadratic
 * coefficients, and a list of uncertainties, each valid from its StartInterval.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
	public class UncertaintyResult
	{
		public string Name { get; set; }
		public decimal ValueCalc { get; set; }
		public decimal Value { get; set; }
		public IdAndName Law { get; set; }
		public IdAndName Function { get; set; } //Linear, Quadratic, ...
		public decimal CoeffX2 { get; set; }
		public decimal CoeffX1 { get; set; }
		public decimal CoeffX0 { get; set; }
		public List<StageUncertainty> Values { get; set; }
    }

	public class StageUncertainty
	{
		public decimal StartInterval { get; set; } //"from" for interval x <= [from, to]
		public decimal Uncertainty { get; set; }
    }
}
