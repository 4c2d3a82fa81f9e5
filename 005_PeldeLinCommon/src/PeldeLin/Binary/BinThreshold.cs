using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinThreshold : IBinReadableWritable
    {

        #region Properties

        public BinDateTime StartDate { get; set; }

        public BinDateTime EndDate { get; set; }

        /// <summary>
        /// Valeur du seuil
        /// </summary>
        public BinDecimal Value { get; set; }

        /// <summary>
        /// Coté du seuil
        /// </summary>
        public BinBoolean IsHigh { get; set; }

        /// <summary>
        /// Brique alarme en cas de dépassement du seuil
        /// </summary>
        public BinBoolean IsCritical { get; set; }

        /// <summary>
        /// Indique le type de planning programmable (0: Aucun, 1: Planning simple, 2: Planning étendu) sur 255
        /// </summary>
        public BinByte Type { get; set; }

        /// <summary>
        /// Taille du tableau du planning en octet
        /// </summary>
        public BinInt16 SizePlanning { get; set; }

        /// <summary>
        /// Contient le bloc du planning. 
        /// Ce bloc correspond à la liste des slots converties en binaire BinPlanningTimeSlot, voir ->
        /// BinThresholdPlanning
        /// </summary>
        public BinByteArray Planning { get; set; }

        #endregion Properties

        #region Contructors

        public BinThreshold()
        {
        }

        /// <summary>
        /// Initialise un object du seuil sans connaitre la durée du seuil 
        /// </summary>
        public BinThreshold(DateTime ts, DateTime te, decimal v, bool isH, bool isC, byte type)
        {
            StartDate = new BinDateTime(ts);
            EndDate = new BinDateTime(te);
            Value = new BinDecimal(v);
            IsHigh = new BinBoolean(isH);
            IsCritical = new BinBoolean(isC);
            Type = new BinByte(type);
            SizePlanning = new BinInt16();

        }

        #endregion Contructors

        #region methods

        #region Methode ByteArray to Bin

        public void FromBin(byte[] data, ref int offset)
        {
            StartDate = new BinDateTime();
            StartDate.FromBin(data, ref offset);

            EndDate = new BinDateTime();
            EndDate.FromBin(data, ref offset);

            Value = new BinDecimal();
            Value.FromBin(data, ref offset);

            IsHigh = new BinBoolean();
            IsHigh.FromBin(data, ref offset);

            IsCritical = new BinBoolean();
            IsCritical.FromBin(data, ref offset);

            Type = new BinByte();
            Type.FromBin(data, ref offset);

            SizePlanning = new BinInt16();
            SizePlanning.FromBin(data, ref offset);
            if (SizePlanning != null && SizePlanning.Value > 0)
            {
                Planning = new BinByteArray((int)SizePlanning.Value);
                Planning.FromBin(data, ref offset);
            }

        }

        #endregion Methode byteArray to Bin

        #region Methode Bin to Byte

        public void ToBin(byte[] data, ref int offset)
        {
            this.StartDate.ToBin(data, ref offset);
            this.EndDate.ToBin(data, ref offset);
            this.Value.ToBin(data, ref offset);
            this.IsHigh.ToBin(data, ref offset);
            this.IsCritical.ToBin(data, ref offset);
            this.Type.ToBin(data, ref offset);
            this.SizePlanning.ToBin(data, ref offset);
            if (SizePlanning.Value > 0) // si une taille de planning alors on sauvegarde le planning
            {
                this.Planning.ToBin(data, ref offset);
            }
        }

        #endregion Methode Bin to Byte

        #region Get the Array length 

        public int GetSize()

        {
            int total = StartDate.GetSize() + EndDate.GetSize() + Value.GetSize() + IsHigh.GetSize()
                                + IsCritical.GetSize() + this.Type.GetSize() + this.SizePlanning.GetSize();
            if (SizePlanning != null && SizePlanning.Value > 0)
            {
                total += Planning.GetSize();
            }

            return total;
        }


        #endregion Get the Array length

        #endregion methods

    }
}
