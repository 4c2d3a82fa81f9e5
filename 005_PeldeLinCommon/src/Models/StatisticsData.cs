using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    /// <summary>
    /// Statistics are computed on first read and cached. The list is held by reference, so later
    /// changes to it do not show in values already cached.
    /// </summary>
    public class StatisticsData
    {
        public GaugingTable GaugingTable { get; set; }

        private decimal _Average = 0;
        private decimal _MinValue = decimal.MaxValue;
        private decimal _MaxValue = decimal.MinValue;
        private double _StdDeviationPearson = double.NaN;
        private double _StdDeviationStd = double.NaN;
        private double _RawStdDeviationPearson = double.NaN;

        private List<decimal> _Values;

        private decimal _RawAverage = 0;

        public StatisticsData(List<decimal> values)
        {
            _Values = values;
        }

        public StatisticsData(List<decimal> values, GaugingTable gaugingTable)
        {
            _Values = values;
            GaugingTable = gaugingTable;
        }

        public decimal Average
        {
            get
            {
                // Computing the average also fills _MinValue and _MaxValue, which is why MinValue
                // and MaxValue call the same method.
                if (_Average == 0)
                {
                    //calcul de moyenne + min + max en même temps
                    _Average = ComputeAverage(false);
                }

                return _Average;
            }
        }

        public decimal RawAverage
        {
            get
            {
                // Raw values go through GaugingTable.ReverseValue, so this and
                // RawStdDeviationPearson need the constructor that takes a gauging table.
                if (_RawAverage == 0)
                {
                    //calcul de moyenne des valeurs brutes c-a-d la valeur 4-20mA inversée avec le tableau de jaugeage
                    _RawAverage = ComputeAverage(true);
                }

                return _RawAverage;
            }
        }

        public decimal MinValue
        {
            get
            {
                if (_MinValue == decimal.MaxValue)
                {
                    //calcul de moyenne + min + max en même temps
                    ComputeAverage(false);
                }

                return _MinValue;
            }
        }

        public decimal MaxValue
        {
            get
            {
                if (_MaxValue == decimal.MinValue)
                {
                    //calcul de moyenne + min + max en même temps
                    ComputeAverage(false);
                }

                return _MaxValue;
            }
        }

        /// <summary>
        /// Ecart type pearson des valeurs du user 
        /// </summary>
        public double StdDeviationPearson
        {
            get
            {
                if (double.IsNaN(_StdDeviationPearson))
                {
                    _StdDeviationPearson = ComputeStdDeviation(true, false);
                }

                return _StdDeviationPearson;
            }
        }

        /// <summary>
        /// Ecart type standard des valeurs du user
        /// </summary>
        public double StdDeviationStd
        {
            get
            {
                if (double.IsNaN(_StdDeviationStd))
                {
                    _StdDeviationStd = ComputeStdDeviation(false, false);
                }

                return _StdDeviationStd;
            }
        }

        /// <summary>
        /// Ecart type pearson des valeurs brutes c-a-d la valeur 4-20mA inversée avec le tableau de jaugeage
        /// </summary>
        public double RawStdDeviationPearson
        {
            get
            {
                if (double.IsNaN(_RawStdDeviationPearson))
                {
                    _RawStdDeviationPearson = ComputeStdDeviation(true, true);
                }

                return _RawStdDeviationPearson;
            }
        }

        private decimal ComputeAverage(bool rawData)
        {
            decimal ret = 0;
            foreach (decimal value in _Values)
            {
                if (rawData == false)
                {
                    //pour avoir les vrai moyenne, min et max, on ne prend pas
                    //les valeurs altérées par le tableau de jaugeage
                    //si on a la valeur brute 4-20mA, on ne l'altère pas non plus
                    if (value > _MaxValue) _MaxValue = value;
                    if (value < _MinValue) _MinValue = value;

                    ret += value;
                }
                else
                {
                    //si on a les valeurs brutes 4-20 mA, on altère la valeur avec le tableau de jaugeage
                    ret += GaugingTable.ReverseValue(value);
                }
            }

            // An empty list throws DivideByZeroException here.
            ret /= _Values.Count;
            return ret;
        }

        private double ComputeStdDeviation(bool pearson, bool rawData)
        {
            double ret = 0.0d;
            // pearson divides by n, otherwise by n - 1. For 2 and 4 the average is 3 and the
            // squared deviations sum to 2, giving 1 with pearson and about 1.414 without. With one
            // value the n - 1 divisor is 0 and the result is NaN.
            int divisor = pearson ? _Values.Count : _Values.Count - 1;
            decimal average = rawData == false ? Average : RawAverage;
            foreach (decimal value in _Values)
            {
                if (rawData == false)
                {
                    decimal deviation = (value - average);
                    ret += Convert.ToDouble(deviation * deviation);
                }
                else
                {
                    //si on a les valeurs brutes 4-20 mA , on les replace dans le tableau de jaugeage
                    decimal deviation = (GaugingTable.ReverseValue(value) - average);
                    ret += Convert.ToDouble(deviation * deviation);
                }
            }

            ret = Math.Sqrt(ret / divisor);
            return ret;
        }
    }
}
