/*
 * Encodes a list of subscriptions as the plain concatenation of each subscription's bytes, with no
 * count or separator.
 */
using PeldeLin.Binary;
using System;
using System.Collections.Generic;

namespace PeldeLin.Protocol.Dispatcher.Payloads
{
    public class Subscriptions : IBinObject
    {
        #region Properties
        public List<Subscription> SubscriptionsList { get; set; }
        #endregion Properties

        #region Constructor
        public Subscriptions()
        { }

        public Subscriptions(List<Subscription> subscriptions)
        {
            SubscriptionsList = subscriptions;
        }
        #endregion Constructor

        #region IBinObject Members
        public void Read(byte[] payload)
        {
            SubscriptionsList = new List<Subscription>();

            Int32 offset = 0;
            // Parsing depends on `Subscription.Read` advancing `offset` past each entry. An empty
            // payload yields an empty list.
            while (offset < payload.Length)
            {

                Subscription subscription = Subscription.Read(payload, ref offset);
                SubscriptionsList.Add(subscription);
            }
        }

        public byte[] GetBytes()
        {
            List<byte> bytes = new List<byte>();
            foreach (Subscription subscription in SubscriptionsList)
            {
                bytes.AddRange(subscription.GetBytes());
            }
            return bytes.ToArray();
        }

        #region Stat
        /// <summary>
        /// The size is computed by fully encoding the list. After the parameterless constructor,
        /// the list stays null until `Read` runs or it is assigned.
        /// </summary>
        public int GetSize()
        {
            return GetBytes().Length;
        }
        #endregion Stat
        #endregion IBinObject Members
    }
}
