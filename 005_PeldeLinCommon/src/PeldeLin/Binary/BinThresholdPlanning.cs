using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinThresholdPlanning : IBinReadableWritable
    {

        #region ITimeSlot members

        /// <summary>
        /// Null after the parameterless constructor until FromBin, Read or a list constructor sets
        /// it.
        /// </summary>
        public List<ITimeSlot> Slots { get; private set; }

        public BinThresholdPlanning(byte[] data)
        {
            // Reads the whole array from its start.
            int offset = 0;
            FromBin(data, ref offset);
        }

        /// <summary>
        /// Constructeur vide de masse servant pour récepeter la liste des slots écrivent dans la bdd
        /// </summary>
        public BinThresholdPlanning()
        {
        }

        /// <summary>
        /// Constructeur de masse à partir d'une liste du generique ITimeSlot
        /// </summary>
        /// <param name="list"></param>
        public BinThresholdPlanning(List<ITimeSlot> list)
        {
            // Keeps a reference to the caller's list, while the IEnumerable overload copies it.
            Slots = list;
        }

        public BinThresholdPlanning(IEnumerable<ITimeSlot> list)
        {
            Slots = list.ToList();
        }

        #endregion ITimeSlot members

        #region IBinReadableWritable methods

        /// <summary>
        /// A partir d'un tableau de data on extrait et initialise chaque slot
        /// on récupére notre tableau d'information
        /// </summary>
        public void FromBin(byte[] data, ref int offset)
        {
            this.Slots = new List<ITimeSlot>();
            // There is no count prefix, so slots are read until the end of the array. The data
            // from offset on must hold only whole slots.
            while (offset < data.Length)
            {
                BinPlanningTimeSlot slots = new BinPlanningTimeSlot();
                slots.FromBin(data, ref offset);
                Slots.Add(slots);
            }
        }

        /// <summary>
        /// Ecrit chaque slot dans le tableau de data sous forme de BinPlanningTimeSlot
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            foreach (ITimeSlot slot in Slots)
            {
                // Slots of other ITimeSlot types are converted first, so every slot is written in
                // the same format.
                if (slot is BinPlanningTimeSlot)
                {
                    (slot as BinPlanningTimeSlot).ToBin(data, ref offset);
                }
                else
                {
                    new BinPlanningTimeSlot(slot).ToBin(data, ref offset);
                }
            }
        }
        #endregion IBinReadableWritable methods

        #region methods

        public int GetSize()
        {
            var sizeSlot = new BinPlanningTimeSlot().GetSize();

            // One slot size times the number of slots, with no header.
            return this.Slots.Count * sizeSlot;
        }

        /// <summary>
        /// Appelle la methode ToBin qui convertit chaque ITimeSlot en BinPlanningTimeSlot
        /// et retourne le tableau de Byte obtenu
        /// </summary>
        public byte[] GetBytes()
        {
            int offset = 0;

            // The buffer is sized exactly to the slots, so it can be passed back to the byte[]
            // constructor.
            byte[] data = new byte[GetSize()];

            ToBin(data, ref offset);
            return data;
        }

        #region Our plannings

        public void Read(byte[] message)
        {
            int offset = 0;

            // Replaces Slots with whatever the message holds.
            FromBin(message, ref offset);
        }

        #endregion Our plannings

        #endregion methods
    }
}
